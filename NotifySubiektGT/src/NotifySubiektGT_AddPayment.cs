/*
 * Imports one bank transaction into the nz__Finanse operations table and then tries to settle it
 * against documents. It first identifies the payer or payee through a chain of lookups: a
 * configured account mapping, the account number, document or order numbers, a custom identifier,
 * personal data, company name, NIP, e-mail and symbol. Each lookup runs only while no object has
 * been matched and the mapping did not mark the transaction with "X". It then resolves the address
 * and address-history ids and converts foreign-currency amounts through an exchange table. Next it
 * allocates ids with spIdentyfikator, inserts the operation and, when given a statement id, links
 * it to that statement, all inside the caller's transImport. It commits transImport itself, and
 * settlement runs afterwards in a separate transaction whose failure is reported but does not undo
 * the imported operation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel
{
    public partial class NotifySubiektGT : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Returns the new nzf_Id. rb_Id and rbh_Id are written as the operation's bank account and
        /// its history, and a non-null wb_Id also links the operation to that bank statement.
        /// rozliczono comes back true when a settlement call reported success. Any exception thrown
        /// before the commit further down leaves transImport uncommitted.
        /// </summary>
        private int? InsertTransactionV1_36_1_52(SqlConnection conn, SqlTransaction transImport, int? rb_Id, int? rbh_Id, int? wb_Id, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            // Starts false and is tested by each settlement step, so the first step that succeeds
            // stops the later ones.
            rozliczono = false;
            // Holds the value written to nzf_IdRachObiekt, taken from an account-number lookup or
            // from InsertRachBankowyAndHist. adr_IdObiektu is the matched object's id and is the
            // flag every later identification step checks.
            Int32? indeks = null;
            Int32? adr_IdObiektu = null;
            Int32? poz_IdObiektu = null;
            // History id for indeks, written to nzf_IdRachObiektHist; it is filled only by the
            // account-number path or by automatic account creation.
            Int32? idRachObiekt = null;
            // Filled only by the Instytucja overload of the account-number lookup. Values 1 and 2
            // later select transfer type "P" or "Z".
            Int32? rop_TypOpe = null;
            // These defaults remain when nothing is matched. The address query then searches with
            // object id -1 and the insert falls back to Podmiot.
            TypObiektu typObiektu = TypObiektu.Podmiot;
            TypAdresu typAdresu = TypAdresu.NULL;

            // The partner's real account number is preferred and the virtual one is the fallback.
            // With both null the value is an empty string, which later blocks automatic account
            // creation.
            String accountNo = transaction.TransactionPartnerAccountNo ?? "";
            if (String.IsNullOrEmpty(accountNo))
                accountNo = transaction.TransactionPartnerAccountNoVirtual ?? "";
            // Reused as input for the document and order lookups, for the operation title and for
            // settlement.
            String paymentDetails = transaction.GetPaymentDetails();
            // When the mapping sets this, every identification step below is skipped, because each
            // one begins with !kasaPlatnosciVat.
            Boolean kasaPlatnosciVat = false;

            #region Powiązanie z podmiotem z mapowania

            String podmiotKat = "";
            String podmiotIdentyfikatorNumer = "";
            String podmiotIdentyfikator = "";
            // The mapping yields a category, a number and a one-letter object kind for this
            // transaction. The number, not the transaction's account, is what gets looked up.
            if (GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out podmiotKat, out podmiotIdentyfikatorNumer, out podmiotIdentyfikator))
            {
                // "X" in either the category or the number turns off all later identification. The
                // kind-specific lookup just below still runs with the mapped number.
                kasaPlatnosciVat = (podmiotKat == "X" || podmiotIdentyfikatorNumer == "X");

                #region Kontrahent
                if (String.IsNullOrEmpty(podmiotIdentyfikator) || podmiotIdentyfikator == "K")
                {
                    // The type and address kind are set only when an account record is found.
                    // adr_IdObiektu comes from the same call.
                    indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, podmiotIdentyfikatorNumer, TypObiektu.Kontrahent, out adr_IdObiektu);
                    if (indeks != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
                #endregion

                #region Pracownik
                else if (podmiotIdentyfikator == "P")
                {
                    // Same lookup as the contractor branch, restricted to Pracownik objects.
                    indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, podmiotIdentyfikatorNumer, TypObiektu.Pracownik, out adr_IdObiektu);
                    if (indeks != null)
                    {
                        typObiektu = TypObiektu.Pracownik;
                        typAdresu = TypAdresu.PracownikGlowny;
                    }
                }
                #endregion

                #region Wspólnik
                else if (podmiotIdentyfikator == "W")
                {
                    // Same lookup restricted to Wspolnik objects.
                    indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, podmiotIdentyfikatorNumer, TypObiektu.Wspolnik, out adr_IdObiektu);
                    if (indeks != null)
                    {
                        typObiektu = TypObiektu.Wspolnik;
                        typAdresu = TypAdresu.WspolnikGlowny;
                    }
                }
                #endregion

                #region Instytucja
                else if (podmiotIdentyfikator == "I")
                {
                    // Same lookup restricted to Instytucja objects; this overload does not fill
                    // rop_TypOpe.
                    indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, podmiotIdentyfikatorNumer, TypObiektu.Instytucja, out adr_IdObiektu);
                    if (indeks != null)
                    {
                        typObiektu = TypObiektu.Instytucja;
                        typAdresu = TypAdresu.InstytucjaGlowny;
                    }
                }
                #endregion
            }
            #endregion

            #region Powiązanie na podstawie numeru konta (oraz datagrid custom numer konta)
            // The custom pattern is tried against the reference number, then the description, then
            // the note, and the first match wins. A match replaces accountNo for both the lookup
            // below and automatic account creation.
            if (!kasaPlatnosciVat && String.IsNullOrEmpty(this.NotifySettings.CustomAccountNumberFormat) == false)
            {
                var m = Regex.Match(transaction.TransactionRefNumber, this.NotifySettings.CustomAccountNumberFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!m.Success)
                    m = Regex.Match(transaction.TransactionDescription ?? "", this.NotifySettings.CustomAccountNumberFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!m.Success)
                    m = Regex.Match(transaction.TransactionNote, this.NotifySettings.CustomAccountNumberFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                {
                    // A named group "rachunek" is preferred over the whole match, and the result
                    // is lowercased. For example, the pattern (?<rachunek>KL\d+) on "Ref KL123"
                    // gives "kl123".
                    String customAccountNumber = !String.IsNullOrEmpty(m.Groups["rachunek"].Value) ? m.Groups["rachunek"].Value.ToLower() : m.Value.ToLower();
                    if (String.IsNullOrEmpty(customAccountNumber) == false)
                        accountNo = customAccountNumber;
                }
            }
            #endregion

            #region Powiązanie na podstawie numeru konta

            // Runs only if the mapping matched nothing. Object kinds are tried in the order
            // Kontrahent, Pracownik, Wspolnik, Instytucja, and the first kind that returns an
            // account id stops the cascade.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByAccountNumber)
            {
                // Kontrahent

                indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, accountNo, TypObiektu.Kontrahent, out adr_IdObiektu);
                if (indeks != null)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
                else
                {
                    // Pracownik

                    indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, accountNo, TypObiektu.Pracownik, out adr_IdObiektu);
                    if (indeks != null)
                    {
                        typObiektu = TypObiektu.Pracownik;
                        typAdresu = TypAdresu.PracownikGlowny;
                    }
                    else
                    {
                        // Wspólnik

                        indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, accountNo, TypObiektu.Wspolnik, out adr_IdObiektu);
                        if (indeks != null)
                        {
                            typObiektu = TypObiektu.Wspolnik;
                            typAdresu = TypAdresu.WspolnikGlowny;
                        }
                        else
                        {
                            // Instytucja

                            indeks = this.GetPodmiotIdByAccountNumber(conn, transImport, accountNo, TypObiektu.Instytucja, out adr_IdObiektu, out rop_TypOpe);
                            if (indeks != null)
                            {
                                typObiektu = TypObiektu.Instytucja;
                                typAdresu = TypAdresu.InstytucjaGlowny;
                            }
                        }
                    }
                }

                // Historia podmiotu

                idRachObiekt = GetRachHId(conn, transImport, indeks ?? -1);
            }
            #endregion

            #region Powiązanie na podstawie numeru dokumentu finansowego
            // This and every following step match only Kontrahent objects and leave indeks null,
            // so a payer found here can qualify for automatic account creation.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByDokumentFinansowy)
            {
                var nazwaKontrahenta = "";
                var nipKontrahenta = "";
                int? identyfikatorKontrahenta = null;
                // The name, NIP and id outputs are not used here. The same lookup runs again
                // during settlement, where they are used.
                GetKontrahentIdByNumerDokumentuHandlowego(conn, transImport, paymentDetails, transaction,
                    out adr_IdObiektu, out nazwaKontrahenta, out nipKontrahenta, out identyfikatorKontrahenta);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Powiązanie na podstawie numeru zamówienia
            // Works like the document-number step but searches order numbers; the returned zm_Id
            // is not used here.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByNumerZamowienia)
            {
                var nazwaKontrahenta = "";
                var nipKontrahenta = "";
                int? zm_Id = null;
                GetKontrahentIdByNumerZamowienia(conn, transImport, paymentDetails, transaction,
                    out adr_IdObiektu, out nazwaKontrahenta, out nipKontrahenta, out zm_Id);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Powiązanie na podstawie wyrażenia regularnego
            // Runs only when a custom identifier format is configured and the transaction yields a
            // non-empty identifier.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByCustomIdentifier)
            {
                if (!String.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat))
                {
                    String prefix = "";
                    String regexFormat = "";
                    String suffix = "";
                    // The configured format is split into a fixed prefix, a regex and a fixed
                    // suffix. Only the regex is applied to the transaction, and the prefix and
                    // suffix are then wrapped around the result. For example, prefix "ZAM/",
                    // extracted "123" and suffix "/A" search for "ZAM/123/A".
                    DecodeRegexFormatPrefixSuffixParts(this.NotifySettings.CustomIdentifierFormat, out prefix, out regexFormat, out suffix);

                    String guessed = StatementExportNotifyBase.GetCustomIdentifier(transaction, regexFormat);
                    if (!String.IsNullOrEmpty(guessed))
                    {
                        guessed = prefix + guessed + suffix;
                        var nazwaKontrahenta = "";
                        var nipKontrahenta = "";
                        // Only documents of these types (TypDokumentu) are searched by the custom
                        // identifier.
                        int[] filterKhKatId = new int[] { 1, 2, 5, 6, 14, 21, 16, 15 };
                        // Searches documents of the listed kinds for the rebuilt identifier and
                        // returns the owning contractor.
                        GetKontrahentIdByCustomIdentifier(conn, transImport, filterKhKatId, guessed,
                            out adr_IdObiektu, out nazwaKontrahenta, out nipKontrahenta);
                        if (adr_IdObiektu.HasValue)
                        {
                            typObiektu = TypObiektu.Kontrahent;
                            typAdresu = TypAdresu.KontrahentGlowny;
                        }
                    }

                }
            }
            #endregion

            #region Powiązanie na podstawie osoby fizycznej
            // The surname, first name, father's name and NIP are parsed from the description. The
            // database lookup runs only if that parse succeeds.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByPersonalData)
            {
                string nazwisko = "";
                string pierwszeImie = "";
                string imieOjca = "";
                string nip = "";
                if (StatementExportNotifyBase.GetOsobaFizycznaData(transaction.TransactionDescription, out nazwisko, out pierwszeImie, out imieOjca, out nip))
                {
                    GetKontrahentIdByPersonalData(conn, transImport, imieOjca, nazwisko, pierwszeImie, nip,
                        TypAdresu.KontrahentGlowny, out adr_IdObiektu);
                    if (adr_IdObiektu.HasValue)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
            }
            #endregion

            #region Powiązanie na podstawie nazwy firmy oraz kodu pocztowego
            // The postal code comes from the single-line description and the company name from the
            // partner name, with an empty string when that is null.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByCompanyName)
            {
                String kodPocztowy = StatementExportNotifyBase.GetKodPocztowy(transaction.GetSingleLineDescription());
                var kp_Nazwa1 = transaction.GetPartnerName() ?? "";

                GetKontrahentIdByCompanyName(conn, transImport, kp_Nazwa1, kodPocztowy,
                    TypAdresu.KontrahentGlowny, out adr_IdObiektu);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Powiązanie na podstawie NIP
            // Searches the raw TransactionPaymentDetails text, not the value returned by
            // GetPaymentDetails.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByNIP)
            {
                GetKontrahentIdByNIP(conn, transImport, transaction.TransactionPaymentDetails ?? "", out adr_IdObiektu);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Powiązanie na podstawie adresu E-mail
            // The e-mail address is extracted from the single-line description before the lookup.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyByEmail)
            {
                String email = StatementExportNotifyBase.GetEmail(transaction.GetSingleLineDescription());
                GetKontrahentIdByEmail(conn, transImport, email, out adr_IdObiektu);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Powiązanie na podstawie Symbolu
            // Like the NIP step, this searches the raw payment details text, here for a contractor
            // symbol.
            if (!kasaPlatnosciVat && !adr_IdObiektu.HasValue && this.NotifySettings.IdentifyBySymbol)
            {
                GetKontrahentIdBySymbol(conn, transImport, transaction.TransactionPaymentDetails ?? "", out adr_IdObiektu);
                if (adr_IdObiektu.HasValue)
                {
                    typObiektu = TypObiektu.Kontrahent;
                    typAdresu = TypAdresu.KontrahentGlowny;
                }
            }
            #endregion

            #region Automatyczne tworzenie numerów kont

            // Applies only to a contractor matched by a non-account method (indeks still null)
            // when the setting is on and an account number is known. It creates the account and
            // its history so the operation can reference them.
            if (this.NotifySettings.ImportNewAccountNumbers && adr_IdObiektu.HasValue && typObiektu == TypObiektu.Kontrahent && !indeks.HasValue && !String.IsNullOrEmpty(accountNo))
            {
                indeks = InsertRachBankowyAndHist(conn, transImport, accountNo, typObiektu, adr_IdObiektu.Value);
                idRachObiekt = GetRachHId(conn, transImport, indeks ?? -1);

            }
            #endregion

            // The user id is written as the issuer of the operation.
            Int32? uzt_Id = GetUzytkownikId(conn, transImport);
            Int32? kat_Id = null;
            // With SetKategoria on, the transaction's group name is tried first and the configured
            // category is the fallback. Otherwise only the configured category is used. If neither
            // resolves, the column is NULL.
            if (this.NotifySettings.SetKategoria)
            {
                if (!String.IsNullOrEmpty(transaction.TransactionGroupName))
                    kat_Id = GetKategoriaId(conn, transImport, transaction.TransactionGroupName);
                if (!kat_Id.HasValue && !String.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji))
                    kat_Id = GetKategoriaId(conn, transImport, this.NotifySettings.KategoriaOperacji);
            }
            else
            {
                if (!String.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji))
                    kat_Id = GetKategoriaId(conn, transImport, this.NotifySettings.KategoriaOperacji);
            }

            // Finds the main address of the matched object. Object id -1 is used when nothing
            // matched, so no row is returned. The "as Int32?" cast turns a missing row into null.
            SqlCommand command = conn.CreateCommand();
            command.Transaction = transImport;
            command.CommandText = @"
SELECT [adr_Id]
  FROM [adr__Ewid]
  WHERE ([adr_TypAdresu] = @adr_TypAdresu) AND ([adr_IdObiektu] = @adr_IdObiektu)";
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@adr_IdObiektu", adr_IdObiektu.HasValue ? adr_IdObiektu.Value : -1);
            command.Parameters.AddWithValue("@adr_TypAdresu", typAdresu);
            Int32? adr_Id = command.ExecuteScalar() as Int32?;

            // The newest address history entry is taken as the highest adrh_Id. A missing address
            // searches with -1 and gives null.
            command = conn.CreateCommand();
            command.Transaction = transImport;
            command.CommandText = @"
SELECT Max([adrh_Id])      
      FROM [adr_Historia]
	  WHERE [adrh_IdAdresu] = @adrh_IdAdresu";
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@adrh_IdAdresu", adr_Id.HasValue ? adr_Id.Value : -1);
            Int32? adrh_Id = command.ExecuteScalar() as Int32?;

            // A matched object without a main address or history stops the import before anything
            // is inserted, leaving transImport uncommitted.
            if (adr_IdObiektu.HasValue)
                if (!adr_Id.HasValue || !adrh_Id.HasValue)
                    throw new Exception("Insert GT: Nie można przypisać kontrahenta z uwagi na brak adresu głównego.");

            #region Obiekt MapaOpisowNazw

            String shortDescription = string.Empty;

            String[] operationDescriptionSplitted = (transaction.TransactionDescription ?? "").Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (operationDescriptionSplitted.Length > 0)
                shortDescription = operationDescriptionSplitted[0];

            #endregion

            #region Symbol waluty

            // Both values start as the absolute amount. The PLN value stays equal to it unless
            // conversion below runs, in which case kurs stays 1 and liczbaJednostek stays 1.
            Decimal wartoscPierwotnaPLN =
                Math.Abs(transaction.TransactionAmount);
            Decimal wartoscPierwotnaWaluta =
                Math.Abs(transaction.TransactionAmount);
            // The currency code is uppercased so the "PLN" comparison below does not depend on
            // letter case.
            String identyfikatorWaluty = this._a.AccountCurrency.ToUpper();
            Decimal? kurs = 1.0M;
            // The configured rate-type number is cast directly to RodzajKursu and stored with the
            // operation.
            RodzajKursu rodzajKursu = (RodzajKursu)this.NotifySettings.TypKursu;
            String tabElementName = this.NotifySettings.TabelaKursuSymbol;
            Int32 liczbaJednostek = 1;
            Int32? baN_Id = null;
            DateTime? kursData = null;
            // Conversion runs only for non-PLN accounts with a configured table symbol. Otherwise
            // the rate date and bank stay null.
            if (identyfikatorWaluty != "PLN" && !String.IsNullOrEmpty(tabElementName))
            {
                kursData = transaction.TransactionBookingDate;

                // {NBP-1D} moves the rate date back one day and then through GetWorkingDay. The
                // token is then rewritten to {NBP} so the ordinal substitution below handles both
                // forms.
                if (tabElementName.Contains("{NBP-1D}"))
                {
                    kursData = kursData.Value.AddDays(-1);
                    kursData = GetWorkingDay(kursData.Value);
                    tabElementName = tabElementName.Replace("{NBP-1D}", "{NBP}");
                }

                // Date placeholders are filled with invariant culture so digits and format do not
                // depend on the machine locale.
                tabElementName = tabElementName.Replace("{yyyy}", kursData.Value.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture));
                tabElementName = tabElementName.Replace("{MM}", kursData.Value.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
                tabElementName = tabElementName.Replace("{dd}", kursData.Value.ToString("dd", System.Globalization.CultureInfo.InvariantCulture));
                // The {NBP} placeholder becomes the count of working days from 1 January to the
                // rate date, left-padded to three digits. A count of 42 gives "042", and counts of
                // 1000 or more are not shortened.
                Int32 workingDay = GetWorkingDays(new DateTime(kursData.Value.Year, 1, 1), kursData.Value);
                tabElementName = tabElementName.Replace("{NBP}", workingDay.ToString().PadLeft(3, '0'));

                // Resolves the table from the expanded name and the date. baN_Id is filled from
                // the same call and stored as nzf_IdBanku.
                Int32? tbl_Id = GetTabelaKursowId(conn, transImport, tabElementName, kursData.Value, out baN_Id);
                // Without a table the import aborts and transImport is not committed, which the
                // message reports as the operation staying in the queue.
                if (!tbl_Id.HasValue)
                    throw new Exception(String.Format("Insert GT: Błąd eksportu transakcji: Brak tabeli kursowej {0}=>{1} na datę {2}.\r\nOperacja pozostanie w kolejce.", this.NotifySettings.TabelaKursuSymbol, tabElementName, kursData.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                // Returns the rate and the number of currency units that the rate applies to.
                kurs = this.PobierzKursWaluty(conn, transImport, identyfikatorWaluty, tbl_Id.Value, kursData.Value, rodzajKursu, out liczbaJednostek);
                if (!kurs.HasValue)
                    throw new Exception(
                        "Insert GT: Brak definicji kursu waluty " + identyfikatorWaluty + " na dzień " + kursData.Value.Date.ToString("dd-MM-yyyy"));

                // The rate is divided by its unit count. For example, 200 units at rate 4.25 per 1
                // unit gives 850, and 200 units at rate 30 per 100 units gives 60.
                wartoscPierwotnaPLN = (wartoscPierwotnaWaluta * kurs.Value) / liczbaJednostek;
            }

            #endregion

            // ImportOnlyPaymentDetails picks payment details, then description, then transaction
            // type. Otherwise the order is description, then type. Null values become empty
            // strings.
            string details = paymentDetails ?? "";
            if (this.NotifySettings.ImportOnlyPaymentDetails)
            {
                if (String.IsNullOrEmpty(details))
                    details = transaction.TransactionDescription ?? "";
                if (String.IsNullOrEmpty(details))
                    details = transaction.TransactionType ?? "";
            }
            else
            {
                details = transaction.TransactionDescription ?? "";
                if (String.IsNullOrEmpty(details))
                    details = transaction.TransactionType ?? "";
            }

            // The title is cut to at most 144 characters.
            details = details.Length <= 144 ? details : details.Substring(0, 144);

            String description = "";
            // The description field is filled only when this setting is on and is otherwise empty.
            // It is cut to 255 characters below.
            if(this.NotifySettings.ImportujOpisOperacjiDoPolaOpis)
            {
                description = transaction.TransactionDescription ?? "";
            }
            description = description.Length <= 255 ? description : description.Substring(0, 255);

            // The stored procedure reserves the next id for nz__Finanse (@liczba 1) and returns it
            // through the InputOutput @wynik. It runs inside transImport, so the reservation is
            // committed or dropped together with the insert.
            command = conn.CreateCommand();
            command.Transaction = transImport;
            command.CommandText = @"spIdentyfikator";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@nazwa", "nz__Finanse");
            command.Parameters.AddWithValue("@liczba", 1);
            command.Parameters.AddWithValue("@wynik", 0);
            command.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
            command.ExecuteNonQuery();
            Int32? nzf_Id = (int)command.Parameters["@wynik"].Value;

            command = conn.CreateCommand();
            command.CommandType = CommandType.Text;
            command.Transaction = transImport;
            command.CommandText = @"
INSERT INTO [nz__Finanse] 
(
nzf_Id
,nzf_Data

,nzf_Typ
,nzf_WartoscPierwotna
,nzf_WartoscPierwotnaWaluta
,nzf_Wartosc
,nzf_WartoscWaluta
,nzf_Splata
,nzf_SplataWaluta
,nzf_IdWaluty
,nzf_Kurs
,nzf_RodzajKursu
,nzf_Tytulem

,nzf_StopaOdsetek      

,nzf_IdAdresu
,nzf_IdHistoriiAdresu
,nzf_IdObiektu
,nzf_TypObiektu
,nzf_Status

,nzf_IdKategorii
,nzf_IdWystawil

,nzf_Wystawil

,nzf_Przeniesiony
,nzf_Nota

,nzf_Zrodlo
,nzf_Program

,nzf_Powiazanie
,nzf_Korekta



,nzf_NumerPelny
,nzf_Import
,nzf_Opis
,nzf_GenerujTytulem
,nzf_Zaliczka
,nzf_DlaNieznany
,nzf_IdRachunku
,nzf_IdRachunkuHist
,nzf_NumerWyciagu

,nzf_WyslanaHB
,nzf_Wydrukowana
,nzf_ObslugaRachunku
,nzf_Gotowkowa
,nzf_IdRachObiekt
,nzf_IdRachObiektHist      
,nzf_TypPrzelewu

,nzf_Transfer

,nzf_DataKursu
,nzf_IdBanku
,nzf_LiczbaJednostek

,nzf_MetodaKasowa
,nzf_IdTransakcjiVat
,nzf_IzbaCelna

)
VALUES
(
@nzf_Id
,@nzf_Data

,@nzf_Typ
,@nzf_WartoscPierwotna
,@nzf_WartoscPierwotnaWaluta
,@nzf_Wartosc
,@nzf_WartoscWaluta
,@nzf_Splata
,@nzf_SplataWaluta
,@nzf_IdWaluty
,@nzf_Kurs
,@nzf_RodzajKursu
,@nzf_Tytulem

,@nzf_StopaOdsetek

,@nzf_IdAdresu
,@nzf_IdHistoriiAdresu
,@nzf_IdObiektu
,@nzf_TypObiektu
,@nzf_Status

,@nzf_IdKategorii
,@nzf_IdWystawil

,@nzf_Wystawil


,@nzf_Przeniesiony
,@nzf_Nota

,@nzf_Zrodlo
,@nzf_Program

,@nzf_Powiazanie
,@nzf_Korekta



,@nzf_NumerPelny
,@nzf_Import
,@nzf_Opis
,@nzf_GenerujTytulem
,@nzf_Zaliczka
,@nzf_DlaNieznany
,@nzf_IdRachunku
,@nzf_IdRachunkuHist
,@nzf_NumerWyciagu

,@nzf_WyslanaHB
,@nzf_Wydrukowana
,@nzf_ObslugaRachunku
,@nzf_Gotowkowa
,@nzf_IdRachObiekt
,@nzf_IdRachObiektHist      
,@nzf_TypPrzelewu

,@nzf_Transfer

,@nzf_DataKursu
,@nzf_IdBanku
,@nzf_LiczbaJednostek

,@nzf_MetodaKasowa
,@nzf_IdTransakcjiVat
,@nzf_IzbaCelna

)

";

            // Parameter names must match the placeholders in the INSERT text above; AddWithValue
            // infers the SQL types from the .NET values.
            command.Parameters.AddWithValue("@nzf_Id", nzf_Id);
            // Only the date part of the booking date is stored.
            command.Parameters.AddWithValue("@nzf_Data", transaction.TransactionBookingDate.Date);

            // A positive amount is a deposit. Zero or negative is a withdrawal, and the stored
            // values are absolute either way.
            command.Parameters.AddWithValue("@nzf_Typ", transaction.TransactionAmount > 0 ? TypOperacji.BankPrzyjmieWplata : TypOperacji.BankWydaWyplata);
            // The original-value and repayment columns are zero. The amount is carried by
            // nzf_Wartosc and nzf_WartoscWaluta.
            command.Parameters.AddWithValue("@nzf_WartoscPierwotna", 0.0M);
            command.Parameters.AddWithValue("@nzf_WartoscPierwotnaWaluta", 0.0M);
            // The PLN value is rounded to 2 decimal places with halves away from zero, so 425.125
            // becomes 425.13. The currency value on the next line is not rounded.
            command.Parameters.AddWithValue("@nzf_Wartosc", Math.Round(wartoscPierwotnaPLN, 2, MidpointRounding.AwayFromZero));
            command.Parameters.AddWithValue("@nzf_WartoscWaluta", wartoscPierwotnaWaluta);
            command.Parameters.AddWithValue("@nzf_Splata", 0.0M);
            command.Parameters.AddWithValue("@nzf_SplataWaluta", 0.0M);
            command.Parameters.AddWithValue("@nzf_IdWaluty", identyfikatorWaluty);
            // kurs is never null here: it defaults to 1.0 and the conversion path throws when no
            // rate is found.
            command.Parameters.AddWithValue("@nzf_Kurs", kurs.Value);
            command.Parameters.AddWithValue("@nzf_RodzajKursu", rodzajKursu);

            command.Parameters.AddWithValue("@nzf_Tytulem", details);
            command.Parameters.AddWithValue("@nzf_StopaOdsetek", 0.00M);
            if (adr_Id.HasValue)
                command.Parameters.AddWithValue("@nzf_IdAdresu", adr_Id.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdAdresu", DBNull.Value);

            if (adrh_Id.HasValue)
                command.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", adrh_Id.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", DBNull.Value);

            if (adr_IdObiektu.HasValue)
                command.Parameters.AddWithValue("@nzf_IdObiektu", adr_IdObiektu.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdObiektu", DBNull.Value);

            // Without a matched payer the object type is Podmiot, no advance is recorded, and the
            // operation is flagged as for an unknown party.
            command.Parameters.AddWithValue("@nzf_TypObiektu", adr_IdObiektu.HasValue ? (int)typObiektu : (int)TypObiektu.Podmiot);
            // Every imported operation starts in the DoUzgodnienia status.
            command.Parameters.AddWithValue("@nzf_Status", OperacjaStatus.DoUzgodnienia);
            if (kat_Id.HasValue)
                command.Parameters.AddWithValue("@nzf_IdKategorii", kat_Id.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdKategorii", DBNull.Value);

            command.Parameters.AddWithValue("@nzf_IdWystawil", uzt_Id);
            command.Parameters.AddWithValue("@nzf_Wystawil", this.NotifySettings.OperatorNazwa);
            command.Parameters.AddWithValue("@nzf_Przeniesiony", 0);
            command.Parameters.AddWithValue("@nzf_Nota", 0);
            // The source is chosen by the sign of the amount, with the same split as nzf_Typ.
            command.Parameters.AddWithValue("@nzf_Zrodlo", transaction.TransactionAmount > 0 ? (int)ZrodloOperacji.WplataBankowa : (int)ZrodloOperacji.WyplataBankowa);

            {
                // ImportProgram 0 and 1 map to specific values, and any other value maps to
                // Gratyfikant.
                int c = (this.NotifySettings.ImportProgram == 0) ? (int)OperacjaZProgramu.SubiektGT : 
                    (this.NotifySettings.ImportProgram == 1) ? (int)OperacjaZProgramu.Rewizor :
                    (int)OperacjaZProgramu.Gratyfikant;
                command.Parameters.AddWithValue("@nzf_Program", c);
            }


            command.Parameters.AddWithValue("@nzf_Powiazanie", 0);
            command.Parameters.AddWithValue("@nzf_Korekta", 0);

            // The full number is a fixed text chosen by the sign of the amount.
            command.Parameters.AddWithValue("@nzf_NumerPelny", transaction.TransactionAmount > 0 ? "wpłata bankowa" : "wypłata bankowa");
            // Import flag 5 marks an operation linked to a bank statement; 0 marks a standalone
            // one.
            command.Parameters.AddWithValue("@nzf_Import", (int)(wb_Id.HasValue ? 5 : 0));
            command.Parameters.AddWithValue("@nzf_Opis", description);
            command.Parameters.AddWithValue("@nzf_GenerujTytulem", this.NotifySettings.SetFlagGenerujTytulem);
            command.Parameters.AddWithValue("@nzf_Zaliczka", adr_IdObiektu.HasValue ? 1 : 0);
            command.Parameters.AddWithValue("@nzf_DlaNieznany", adr_IdObiektu.HasValue ? 0 : 1);
            // The caller's bank account and account-history ids are written as given.
            command.Parameters.AddWithValue("@nzf_IdRachunku", rb_Id);
            command.Parameters.AddWithValue("@nzf_IdRachunkuHist", rbh_Id);

            // A statement-linked operation gets an empty statement number; otherwise the column is
            // NULL.
            if (wb_Id.HasValue)
                command.Parameters.AddWithValue("@nzf_NumerWyciagu", String.Empty);
            else
                command.Parameters.AddWithValue("@nzf_NumerWyciagu", DBNull.Value);

            command.Parameters.AddWithValue("@nzf_WyslanaHB", 0);
            command.Parameters.AddWithValue("@nzf_Wydrukowana", 0);
            command.Parameters.AddWithValue("@nzf_ObslugaRachunku", 0);
            command.Parameters.AddWithValue("@nzf_Gotowkowa", 0);
            // Both values are present only when an account-number lookup or automatic account
            // creation found or created the object's account.
            if (indeks.HasValue)
                command.Parameters.AddWithValue("@nzf_IdRachObiekt", indeks.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdRachObiekt", DBNull.Value);
            if (idRachObiekt.HasValue)
                command.Parameters.AddWithValue("@nzf_IdRachObiektHist", idRachObiekt);
            else
                command.Parameters.AddWithValue("@nzf_IdRachObiektHist", DBNull.Value);

            // "P" or "Z" is used only for an institution whose operation type came back as 1 or 2.
            // rop_TypOpe is filled only by the account-number cascade, so an institution matched
            // through the mapping gets "N".
            if (adr_IdObiektu.HasValue)
                if (typObiektu == TypObiektu.Instytucja && rop_TypOpe == 1)
                    command.Parameters.AddWithValue("@nzf_TypPrzelewu", "P");
                else if (typObiektu == TypObiektu.Instytucja && rop_TypOpe == 2)
                    command.Parameters.AddWithValue("@nzf_TypPrzelewu", "Z");
                else
                    command.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");
            else
                command.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");

            command.Parameters.AddWithValue("@nzf_Transfer", 0);
            // The rate date and bank are set only on the currency conversion path and are NULL for
            // PLN.
            if (kursData.HasValue)
                command.Parameters.AddWithValue("@nzf_DataKursu", kursData.Value.Date);
            else
                command.Parameters.AddWithValue("@nzf_DataKursu", DBNull.Value);
            if (baN_Id.HasValue)
                command.Parameters.AddWithValue("@nzf_IdBanku", baN_Id.Value);
            else
                command.Parameters.AddWithValue("@nzf_IdBanku", DBNull.Value);
            command.Parameters.AddWithValue("@nzf_LiczbaJednostek", liczbaJednostek);

            command.Parameters.AddWithValue("@nzf_MetodaKasowa", 0);
            command.Parameters.AddWithValue("@nzf_IdTransakcjiVat", 0);
            command.Parameters.AddWithValue("@nzf_IzbaCelna", 0);

            // The operation row is written inside transImport and is not visible elsewhere until
            // the commit below.
            command.ExecuteNonQuery();

            // Links the operation to the statement: a new id is reserved for the link table, then
            // a row pairs wb_Id with nzf_Id, using an empty title.
            if (wb_Id.HasValue)
            {
                #region Wyciąg bankowy

                command = conn.CreateCommand();
                command.Transaction = transImport;
                command.CommandText = @"spIdentyfikator";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@nazwa", "nz_WyciagBankowyOperacjaBankowa");
                command.Parameters.AddWithValue("@liczba", 1);
                command.Parameters.AddWithValue("@wynik", 0);
                command.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
                command.ExecuteNonQuery();
                int wbo_Id = (int)command.Parameters["@wynik"].Value;

                command = conn.CreateCommand();
                command.Transaction = transImport;
                command.CommandText = @"
insert INTO [nz_WyciagBankowyOperacjaBankowa]
(
wbo_Id
,wbo_IdWB
,wbo_IdOB
,wbo_Tytulem
)
values (
@wbo_Id
,@wbo_IdWB
,@wbo_IdOB
,@wbo_Tytulem

)

";
                command.CommandType = CommandType.Text;

                command.Parameters.AddWithValue("@wbo_Id", wbo_Id);
                command.Parameters.AddWithValue("@wbo_IdWB", wb_Id);
                command.Parameters.AddWithValue("@wbo_IdOB", nzf_Id);
                command.Parameters.AddWithValue("@wbo_Tytulem", String.Empty);

                command.ExecuteNonQuery();
                #endregion
            }
            // Committing here makes the operation and its statement link permanent before
            // settlement. A later settlement failure rolls back only transRozlicz.
            transImport.Commit();

            // Settlement needs a matched object, so operations for an unknown party are imported
            // but never settled here.
            if (adr_IdObiektu.HasValue)
            {
                SqlTransaction transRozlicz = null;
                try
                {
                    // After the commit the connection has no active transaction, so a new one can
                    // be started on it.
                    transRozlicz = conn.BeginTransaction();
                    #region Rozliczenie dokumentem finansowym

                    // The document lookup runs again inside transRozlicz. If its contractor is the
                    // matched one, the operation is settled against that document. A different
                    // payer is settled only when RozliczajByDokumentFinansowyGdyInnyPlatnik is on.
                    if (this.NotifySettings.RozliczajByDokumentFinansowy && !rozliczono)
                    {
                        var nazwaKontrahenta = "";
                        var nipKontrahenta = "";
                        Int32? identyfikatorKontrahenta = null;
                        Int32? khid = null;
                        GetKontrahentIdByNumerDokumentuHandlowego(conn, transRozlicz, paymentDetails, transaction,
                            out khid, out nazwaKontrahenta, out nipKontrahenta, out identyfikatorKontrahenta);
                        if (khid.HasValue)
                        {
                            if (khid.Value == adr_IdObiektu.Value)
                            {
                                // Incoming amounts pass nazwaKontrahenta as the last argument, and
                                // outgoing amounts pass nipKontrahenta. A zero amount, or an empty
                                // required value, settles nothing in this step.
                                if (transaction.TransactionAmount > 0 && !String.IsNullOrEmpty(nazwaKontrahenta))
                                {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transRozlicz, nzf_Id.Value, transaction, adr_IdObiektu.Value, typObiektu, nazwaKontrahenta);
                                }
                                else if (transaction.TransactionAmount < 0 && !String.IsNullOrEmpty(nipKontrahenta))
                                {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transRozlicz, nzf_Id.Value, transaction, adr_IdObiektu.Value, typObiektu, nipKontrahenta);
                                }
                            }
                            else if (this.NotifySettings.RozliczajByDokumentFinansowyGdyInnyPlatnik)
                            {
                                if (transaction.TransactionAmount > 0 && !String.IsNullOrEmpty(nazwaKontrahenta))
                                {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transRozlicz, nzf_Id.Value, transaction, adr_IdObiektu.Value, typObiektu, nazwaKontrahenta);
                                }
                                else if (transaction.TransactionAmount < 0 && !String.IsNullOrEmpty(nipKontrahenta))
                                {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transRozlicz, nzf_Id.Value, transaction, adr_IdObiektu.Value, typObiektu, nipKontrahenta);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Rozliczenie na podstawie kwot
                    // Amount-based settlement is the fallback when the setting is on and the
                    // document step settled nothing.
                    if (this.NotifySettings.RozliczajByKwota && !rozliczono)
                    {
                        rozliczono = RozliczDokumentByKontrahentKwota(conn, transRozlicz, nzf_Id.Value, transaction, adr_IdObiektu.Value, typObiektu);
                    }

                    #endregion

                    // Commits both settlement steps together. The catch below rolls them back
                    // together if either throws.
                    transRozlicz.Commit();
                }
                catch (Exception ex)
                {
                    // A settlement error is shown as a toast and the settlement transaction is
                    // rolled back. The exception is not rethrown, so the already committed
                    // operation's id is still returned.
                    OnPostToastNotification(new INotify.Events.PostToastNotificationEventArgs(GateName, "Wystąpił problem przy rozliczaniu dokumentu:\r\n" + ex.Message, null));
                    if (transRozlicz != null)
                        transRozlicz.Rollback();
                }
            }
            // The id is always set here, because spIdentyfikator's result was cast to int before
            // the insert.
            return nzf_Id;
        }
    }
}
