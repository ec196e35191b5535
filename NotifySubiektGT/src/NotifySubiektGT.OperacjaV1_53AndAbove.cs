/*
 * Imports one bank or cash transaction into the SubiektGT finance table nz__Finanse and then tries
 * to settle it against open items. The counterparty is found first, through an account-number
 * mapping and then a cascade of lookups in which the first enabled lookup that finds a match wins.
 * A cession match may then swap in another payer. Next the code resolves the address, category,
 * exchange rate and split-payment VAT, inserts the operation (plus two technical VAT operations
 * for a split payment) and links it to a statement or cash report, all inside the caller's
 * transImport, which it commits. Settlement runs afterwards in a second transaction, and its
 * failure does not undo the import.
 */
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dorvaRel {
    //Klasa pobiera operacje bankowe i eksportuje do aktualnie otwartej bazy SubiektGT

    public partial class NotifySubiektGT : StatementExportNotifyBase, INotify.INotify4 {
        /// <summary>
        /// Returns the new nz__Finanse id, or null when the mapping skips the transaction or the
        /// before-import script stops the insert. rb_Id with rbh_Id selects a bank account, and
        /// kasa_Id selects a cash register. One of rb_Id or kasa_Id must be non-null, because the
        /// type, source and register parameters are only added in those branches. transImport must
        /// already be open on conn. It is committed on every path that returns normally; when an
        /// exception is thrown it is left uncommitted. rozliczono can become true only in the
        /// settlement phase after that commit.
        /// </summary>
        private int? InsertTransactionV1_53_And_Above(SqlConnection conn, SqlTransaction transImport, int? rb_Id, int? rbh_Id, int? rbVAT_Id, int? rbhVAT_Id, int? wb_Id, int? kasa_Id, int? rk_Id, ITransaction.ITransaction transaction, out bool rozliczono) {
            //rozliczono =True - jeżeli operacja jest od razu rozliczona
            rozliczono = false;

            // kh_Id2 is the identified object's id, rach_Id2 its bank account id and adr_Id2 the
            // value GetRachHId gives for that account. All three stay null until a lookup
            // succeeds, and every later identification stage checks kh_Id2.HasValue to decide
            // whether to keep searching.
            int? kh_Id2 = null;
            int? rach_Id2 = null;
            int? adr_Id2 = null;
            // Filled only by the institution overload of the account-number fallback below; it is
            // read when choosing nzf_TypPrzelewu.
            int? typInstytucji2 = null;

            // These two follow whichever lookup succeeds last. The insert writes Podmiot as the
            // object type anyway whenever kh_Id2 ends up null, so the starting values matter only
            // for the address query.
            NotifySubiektGT.TypObiektu _typobiektInformacjaDoDokumentu = TypObiektu.Podmiot;
            NotifySubiektGT.TypAdresu _typAdresuInformacjaDoDokumentu = TypAdresu.NULL;
            // Only the trade-document lookup leaves a value here, and that value is what enables
            // the cession search by document.
            int? dokIdZidentyfikowany = null;

            // The real partner account is used first, with the virtual account as fallback when it
            // is null or empty. An empty result means neither was supplied. The custom account
            // regex below may still replace this value.
            string rachunekKontrahenta = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(rachunekKontrahenta)) {
                rachunekKontrahenta = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }
            //Format danych z banku w polu PaymentDetails:
            var PaymentDetails = transaction.GetPaymentDetails();
            //Po przypisaniu w mapowaniu, uzyskujemy 4 wartości:
            string _identyfikatorPodmiotu = "";
            string _identyfikowaniKontrahenci = "";
            string _identyfikowaniKontrahenciTyp = "";

            // When true, the whole identification cascade below is skipped and only a mapping hit
            // (if any) can identify the object.
            bool bez_identyfikacji = false;
            // When the mapping applies, its type code picks the table: empty or 'K' means
            // Kontrahent, 'P' Pracownik, 'W' Wspolnik and 'I' Instytucja, and any other code
            // resolves nothing. The 'P' tested just below lives in the identifier output rather
            // than the type output, so the skip action and the employee type never collide.
            if (base.GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out _identyfikatorPodmiotu, out _identyfikowaniKontrahenci, out _identyfikowaniKontrahenciTyp)) {
                //operacja jest wykluczona z importu - akcja 'POMIN'
                if (_identyfikatorPodmiotu == "P") {
                    LogMsg("Operacja wykluczona z importu - akcja 'POMIN'");
                    // The skip path commits transImport before returning null, so the caller gets
                    // a committed transaction with nothing inserted and rozliczono false.
                    transImport.Commit();
                    return null;
                }

                // The flag becomes true when 'X' appears in either the identifier or the
                // contractor output of the mapping.
                bez_identyfikacji = (_identyfikatorPodmiotu == "X") || (_identyfikowaniKontrahenci == "X");

                if (string.IsNullOrEmpty(_identyfikowaniKontrahenciTyp) || (_identyfikowaniKontrahenciTyp == "K")) //kontrahent
                {
                    // The mapped value is looked up as an account number of the chosen object
                    // type. On a hit, the object's main address type is selected and adr_Id2 is
                    // read for the account found. On a miss, kh_Id2 is left as the lookup set it,
                    // which decides whether the cascade below runs.
                    rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, _identyfikowaniKontrahenci, TypObiektu.Kontrahent, out kh_Id2);
                    if (rach_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                        adr_Id2 = GetRachHId(conn, transImport, rach_Id2.Value);
                    }
                }
                else if (_identyfikowaniKontrahenciTyp == "P") //pracownik
                {
                    rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, _identyfikowaniKontrahenci, TypObiektu.Pracownik, out kh_Id2);
                    if (rach_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Pracownik;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.PracownikGlowny;
                        adr_Id2 = GetRachHId(conn, transImport, rach_Id2.Value);
                    }
                }
                else if (_identyfikowaniKontrahenciTyp == "W") //wspolnik
                {
                    rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, _identyfikowaniKontrahenci, TypObiektu.Wspolnik, out kh_Id2);
                    if (rach_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Wspolnik;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.WspolnikGlowny;
                        adr_Id2 = GetRachHId(conn, transImport, rach_Id2.Value);
                    }
                }
                else if (_identyfikowaniKontrahenciTyp == "I") //instytucja finansowa
                {
                    // Unlike the fallback lookup further down, this call does not return the
                    // institution subtype. typInstytucji2 therefore stays null, and an institution
                    // identified through the mapping is written with nzf_TypPrzelewu 'N'.
                    rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, _identyfikowaniKontrahenci, TypObiektu.Instytucja, out kh_Id2);
                    if (rach_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Instytucja;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.InstytucjaGlowny;
                        adr_Id2 = GetRachHId(conn, transImport, rach_Id2.Value);
                    }
                }
            }

            LogMsg(string.Format("Flaga bez identyfikacji = '{0}'", bez_identyfikacji));

            //-------------------------------------------------------------------------------
            //identyfikacja jednoznaczna
            //-------------------------------------------------------------------------------
            if (!bez_identyfikacji) {
                //wzorzec odczytu rachunku kontrahenta
                if (!string.IsNullOrEmpty(NotifySettings.CustomAccountNumberFormat)) {
                    // The custom account pattern is tried against the reference number, then the
                    // description (null treated as empty), then the note, stopping at the first
                    // source that matches. IgnoreCase plus Singleline lets '.' cross line breaks
                    // in multi-line descriptions.
                    Match m = Regex.Match(transaction.TransactionRefNumber, NotifySettings.CustomAccountNumberFormat, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (!m.Success) {
                        m = Regex.Match(transaction.TransactionDescription ?? "", NotifySettings.CustomAccountNumberFormat, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    }

                    if (!m.Success) {
                        m = Regex.Match(transaction.TransactionNote, NotifySettings.CustomAccountNumberFormat, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    }

                    if (m.Success) {
                        //wyrażenie regularne z grupą "rachunek"
                        string konto = !string.IsNullOrEmpty(m.Groups["rachunek"].Value) ? m.Groups["rachunek"].Value.ToLower() : m.Value.ToLower();
                        // A non-empty named group 'rachunek' wins over the whole match, and the
                        // result is lower-cased. For example, the pattern 'NR (?<rachunek>\d+)' on
                        // the text 'NR 123' yields '123'. An empty extraction keeps the account
                        // number taken from the transaction.
                        LogMsg("Ustalono rachunek kontrahenta wg formatu '" + NotifySettings.CustomAccountNumberFormat + "': " + konto);
                        if (!string.IsNullOrEmpty(konto)) {
                            rachunekKontrahenta = konto;
                        }
                    }
                }

                // The account-number fallback tries the object types in a fixed order: Kontrahent,
                // then Pracownik, then Wspolnik, then Instytucja. The first type with a match
                // wins, so an account registered for both a Kontrahent and a Pracownik resolves to
                // the Kontrahent. Only the last call also reports the institution subtype.
                if (!kh_Id2.HasValue && NotifySettings.IdentifyByAccountNumber) {
                    rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, rachunekKontrahenta, TypObiektu.Kontrahent, out kh_Id2);
                    if (rach_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    else {
                        rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, rachunekKontrahenta, TypObiektu.Pracownik, out kh_Id2);
                        if (rach_Id2.HasValue) {
                            _typobiektInformacjaDoDokumentu = TypObiektu.Pracownik;
                            _typAdresuInformacjaDoDokumentu = TypAdresu.PracownikGlowny;
                        }
                        else {
                            rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, rachunekKontrahenta, TypObiektu.Wspolnik, out kh_Id2);
                            if (rach_Id2.HasValue) {
                                _typobiektInformacjaDoDokumentu = TypObiektu.Wspolnik;
                                _typAdresuInformacjaDoDokumentu = TypAdresu.WspolnikGlowny;
                            }
                            else {
                                rach_Id2 = GetPodmiotIdByAccountNumber(conn, transImport, rachunekKontrahenta, TypObiektu.Instytucja, out kh_Id2, out typInstytucji2);
                                if (rach_Id2.HasValue) {
                                    _typobiektInformacjaDoDokumentu = TypObiektu.Instytucja;
                                    _typAdresuInformacjaDoDokumentu = TypAdresu.InstytucjaGlowny;
                                }
                            }
                        }
                    }
                    // This runs whether or not any type matched; -1 is passed when no account was
                    // found, so the call always gets an int.
                    adr_Id2 = GetRachHId(conn, transImport, rach_Id2 ?? -1);
                    LogMsg(string.Format("Identyfikacja po numerze rachunku bankowego = '{0}'", kh_Id2.HasValue));
                }


                // Each remaining stage runs only while kh_Id2 is still null and its own setting is
                // on. The order of these blocks is therefore their priority. Every hit from here
                // down is recorded as a Kontrahent with its main address.
                if (!kh_Id2.HasValue && NotifySettings.IdentifyByDokumentFinansowy) {
                    string FVKwotaDokumentuWaluta = "";
                    string FVKwotaRozliczonaWaluta = "";
                    // This also sets dokIdZidentyfikowany, which later lets the cession search look
                    // for a specific document.
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, transImport, PaymentDetails, transaction, out kh_Id2, out FVKwotaDokumentuWaluta, out FVKwotaRozliczonaWaluta, out dokIdZidentyfikowany);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }

                    LogMsg(string.Format("Identyfikacja po numerze dokumentu handlowego = '{0}'", kh_Id2.HasValue));
                }

                if (!kh_Id2.HasValue && NotifySettings.IdentifyByNumerZamowienia) {
                    string ZMWartoscZamWaluta = "";
                    string ZMWartoscWRealWaluta = "";
                    // The out parameters for the order amounts are filled but not read in this
                    // method. The document id this call writes is cleared two lines below.
                    GetKontrahentIdByNumerZamowienia(conn, transImport, PaymentDetails, transaction, out kh_Id2, out ZMWartoscZamWaluta, out ZMWartoscWRealWaluta, out dokIdZidentyfikowany);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    // An order match must not drive the cession search by document, so the
                    // document id returned by the order lookup is discarded.
                    dokIdZidentyfikowany = null;
                    LogMsg(string.Format("Identyfikacja po numerze zamówienia = '{0}'", kh_Id2.HasValue));
                }



                // The configured format is split into a prefix, a regex and a suffix. The regex is
                // applied to the transaction, and the extracted value is wrapped back with the
                // prefix and suffix before the lookup; for example, prefix 'K/' with extracted
                // '42' searches for 'K/42'. An empty format or an empty extraction skips the
                // lookup, and only the outcome is logged.
                if (!kh_Id2.HasValue && NotifySettings.IdentifyByCustomIdentifier) {
                    if (!string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat)) {
                        string prefix = "";
                        string wyrazenie = "";
                        string suffix = "";
                        DecodeRegexFormatPrefixSuffixParts(NotifySettings.CustomIdentifierFormat, out prefix, out wyrazenie, out suffix);
                        string identyfikatorWlasny = GetCustomIdentifier(transaction, wyrazenie);
                        if (!string.IsNullOrEmpty(identyfikatorWlasny)) {
                            identyfikatorWlasny = prefix + identyfikatorWlasny + suffix;
                            string IKwartoscWaluta = "";
                            string IKkonto = "";
                            LogMsg("Identyfikacja na podstawie identyfikatora własnego wg wyrażenia '" + NotifySettings.CustomIdentifierFormat + "': " + identyfikatorWlasny);
                            int[] kolumny = { 1, 2, 5, 6, 14, 21, 16, 15 };
                            GetKontrahentIdByCustomIdentifier(conn, transImport, kolumny, identyfikatorWlasny, out kh_Id2, out IKwartoscWaluta, out IKkonto);
                            if (kh_Id2.HasValue) {
                                _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                                _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                            }
                        }
                    }
                    LogMsg(string.Format("Identyfikacja po identyfikatorze własnym = '{0}'", kh_Id2.HasValue));
                }

                //uwzględnienie jedynie  transaction.TransactionDescription
                if (!kh_Id2.HasValue && NotifySettings.IdentifyByPersonalData) {
                    string OFdaneOsobowe = "";
                    string OFulica = "";
                    string OFmiasto = "";
                    string OFkodPocztowy = "";

                    // The description is parsed into name, street, postal code and city. A lookup
                    // against Kontrahent main addresses is made only when parsing succeeds. The
                    // postal code is passed first to the lookup, unlike the parser's output order.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out OFdaneOsobowe, out OFulica, out OFkodPocztowy, out OFmiasto))
                    {
                        GetKontrahentIdByPersonalData(conn, transImport, OFkodPocztowy, OFdaneOsobowe, OFulica, OFmiasto, NotifySubiektGT.TypAdresu.KontrahentGlowny, out kh_Id2);
                        if (kh_Id2.HasValue) {
                            _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                            _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                        }
                    }
                    LogMsg(string.Format("Identyfikacja po danych osoby fizycznej = '{0}'", kh_Id2.HasValue));
                }

                if (!kh_Id2.HasValue && NotifySettings.IdentifyByCompanyName) {
                    // The company-name lookup pairs the partner name (empty when null) with a
                    // postal code taken from the single-line form of the description.
                    string KodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());

                    GetKontrahentIdByCompanyName(conn, transImport, transaction.GetPartnerName() ?? "", KodPocztowy, NotifySubiektGT.TypAdresu.KontrahentGlowny, out kh_Id2);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    LogMsg(string.Format("Identyfikacja po nazwie firmy = '{0}'", kh_Id2.HasValue));
                }


                if (!kh_Id2.HasValue && NotifySettings.IdentifyByNIP) {
                    // The NIP and symbol lookups search the raw TransactionPaymentDetails field,
                    // not the PaymentDetails value from GetPaymentDetails that the document and
                    // order lookups use.
                    GetKontrahentIdByNIP(conn, transImport, transaction.TransactionPaymentDetails ?? "", out kh_Id2);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    LogMsg(string.Format("Identyfikacja po numerze NIP = '{0}'", kh_Id2.HasValue));
                }

                if (!kh_Id2.HasValue && NotifySettings.IdentifyByEmail) {
                    // The e-mail address is extracted from the single-line description. Whatever
                    // GetEmail returns, including an empty value, is passed straight to the
                    // lookup.
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, transImport, email, out kh_Id2);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    LogMsg(string.Format("Identyfikacja po adresie e-mail = '{0}'", kh_Id2.HasValue));
                }

                if (!kh_Id2.HasValue && NotifySettings.IdentifyBySymbol) {
                    GetKontrahentIdBySymbol(conn, transImport, transaction.TransactionPaymentDetails ?? "", out kh_Id2);
                    if (kh_Id2.HasValue) {
                        _typobiektInformacjaDoDokumentu = TypObiektu.Kontrahent;
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    LogMsg(string.Format("Identyfikacja po symbolu kontrahenta = '{0}'", kh_Id2.HasValue));
                }
            }
            //-------------------------------------------------------------------------------
            if (kh_Id2 != null) {
                // When logging is enabled and the object is a Kontrahent, a SELECT for its id,
                // names and symbol is built with string.Format. Because kh_Id2 is an int, only
                // digits enter that text. GetSQLCommandAsText's result is then logged.
                LogMsg(string.Format("Zidentyfikowano kontrahenta: ID = {0}, TYP = {1}", kh_Id2.Value, _typobiektInformacjaDoDokumentu));
                if ((base.LoggingEnabled) && _typobiektInformacjaDoDokumentu == TypObiektu.Kontrahent) {
                    LogMsg(string.Format("Dane kontrahenta ID = {0}...", kh_Id2.Value));
                    var text_det = GetSQLCommandAsText(string.Format(@"
SELECT 
    [kh_Id], [kh_Imie], [kh_Nazwisko], [kh_Symbol]
FROM 
    [kh__Kontrahent] 
WHERE 
    [kh_Id] = {0}
", kh_Id2.Value));

                    LogMsg(text_det);
                }
            }
            else {
                LogMsg("Brak identyfikacji kontrahenta.");
            }


            // These three carry a cession match from identification to the settlement phase, which
            // runs after the import commits.
            int? nzf_IdRozliczenia = null;
            string rozliczenieSposob = "";

            decimal rozliczenieKwota = 0.0M;


            //-------------------------------------------------------------------------------
            //przypisanie IdRozliczenia
            //-------------------------------------------------------------------------------


            if (kh_Id2.HasValue) {
                // The cession searches receive copies of the object id and type by ref. kh_Id2 and
                // the object type therefore change only when an unsettled item is actually found,
                // in the block after the searches.
                int cn_obiekt_id = kh_Id2.Value;
                TypObiektu cn_obiekt_typ = _typobiektInformacjaDoDokumentu;

                //wyszukiwanie rozliczenia cesji
                if ((NotifySettings.RozliczajByDokumentFinansowyCesja) && (nzf_IdRozliczenia == null) && dokIdZidentyfikowany.HasValue) {
                    // Both cession searches take the object type and id by ref and may replace
                    // them with another payer. The search by document id runs first, and only
                    // when a document was found during identification.
                    nzf_IdRozliczenia = GetFinanseRozNierozliczoneCesja(conn, transImport, ref cn_obiekt_typ, ref cn_obiekt_id, transaction.TransactionAmount, dokIdZidentyfikowany.Value, out rozliczenieSposob, out rozliczenieKwota);
                }

                //wyszukiwanie rozliczenia z uwzględnieniem cesji
                if ((NotifySettings.RozliczajByKwotaCesja) && (nzf_IdRozliczenia == null)) {
                    // The amount-based cession search passes null as the document id. It runs only
                    // when the by-document search was disabled, had no document to use, or found
                    // nothing.
                    nzf_IdRozliczenia = GetFinanseRozNierozliczoneCesja(conn, transImport, ref cn_obiekt_typ, ref cn_obiekt_id, transaction.TransactionAmount, null, out rozliczenieSposob, out rozliczenieKwota);
                }

                if (nzf_IdRozliczenia != null) {
                    // A cession match may name a different payer, so the identified object is
                    // replaced and its main address type is derived from the new object type.
                    // rach_Id2 and adr_Id2 are cleared because they belonged to the previous
                    // object's account. With rach_Id2 null, the new-account import below can
                    // attach the partner account to a Kontrahent payer.
                    kh_Id2 = cn_obiekt_id;
                    _typobiektInformacjaDoDokumentu = cn_obiekt_typ;
                    if (_typobiektInformacjaDoDokumentu == TypObiektu.Kontrahent) {
                        _typAdresuInformacjaDoDokumentu = TypAdresu.KontrahentGlowny;
                    }
                    else if (_typobiektInformacjaDoDokumentu == TypObiektu.Pracownik) {
                        _typAdresuInformacjaDoDokumentu = TypAdresu.PracownikGlowny;
                    }
                    else if (_typobiektInformacjaDoDokumentu == TypObiektu.Wspolnik) {
                        _typAdresuInformacjaDoDokumentu = TypAdresu.WspolnikGlowny;
                    }
                    else if (_typobiektInformacjaDoDokumentu == TypObiektu.Instytucja) {
                        _typAdresuInformacjaDoDokumentu = TypAdresu.InstytucjaGlowny;
                    }

                    rach_Id2 = null;
                    adr_Id2 = null;
                }
            }




            //-------------------------------------------------------------------------------
            int? adr_Id = null;
            int? adrh_Id = null;

            SqlCommand cmd = null;

            cmd = conn.CreateCommand();

            cmd.Transaction = transImport;

            cmd.CommandType = CommandType.Text;
            // Reads the object's address record of the chosen address type. When nothing was
            // identified, -1 is bound as the object id. ExecuteScalar returns null for no rows,
            // and the 'as int?' cast keeps that null.
            cmd.CommandText = @"
SELECT 
    [adr_Id]
FROM 
    [adr__Ewid]
WHERE
    ([adr_TypAdresu] = @adr_TypAdresu) AND ([adr_IdObiektu] = @adr_IdObiektu)
";
            cmd.Parameters.AddWithValue("@adr_IdObiektu", (kh_Id2 == null) ? -1 : kh_Id2.Value);
            cmd.Parameters.AddWithValue("@adr_TypAdresu", _typAdresuInformacjaDoDokumentu);

            adr_Id = cmd.ExecuteScalar() as int?;


            cmd = conn.CreateCommand();
            cmd.Transaction = transImport;

            cmd.CommandType = CommandType.Text;
            // MAX over no rows returns one DBNull, which 'as int?' turns into null. adrh_Id is
            // therefore null both when the address is missing and when it has no history row.
            cmd.CommandText = @"
SELECT 
    Max([adrh_Id])      
FROM 
    [adr_Historia]
WHERE 
    [adrh_IdAdresu] = @adrh_IdAdresu
";
            cmd.Parameters.AddWithValue("@adrh_IdAdresu", (adr_Id == null) ? -1 : adr_Id.Value);

            adrh_Id = cmd.ExecuteScalar() as int?;

            // An identified object must have both a main address and its latest history row.
            // Otherwise the import throws here, before any id is reserved, and transImport is left
            // uncommitted. Unidentified operations pass this check whatever the two queries
            // returned.
            if (kh_Id2 != null) {
                if ((adr_Id == null) || (adrh_Id == null)) {
                    throw new Exception("Insert GT: Nie można przypisać kontrahenta z uwagi na brak adresu głównego.");
                }
            }

            // A new bank account and its history are created only for an identified Kontrahent
            // that has no known account, and only when an account number is available. That number
            // may be the regex-extracted, lower-cased value. adr_Id2 is then re-read for the new
            // account, with -1 passed if the insert gave no id.
            if ((NotifySettings.ImportNewAccountNumbers) && (kh_Id2 != null) && (_typobiektInformacjaDoDokumentu == TypObiektu.Kontrahent) && (rach_Id2 == null) && (!string.IsNullOrEmpty(rachunekKontrahenta))) {
                rach_Id2 = InsertRachBankowyAndHist(conn, transImport, rachunekKontrahenta, _typobiektInformacjaDoDokumentu, kh_Id2.Value);
                adr_Id2 = GetRachHId(conn, transImport, rach_Id2 ?? -1);
            }

            // idOperatora is written as nzf_IdWystawil on the main operation and on both
            // split-payment VAT operations.
            int? idOperatora = GetUzytkownikId(conn, transImport);




            int? kO_Id = null;
            // With SetKategoria on, the transaction's group name is tried first and the configured
            // category is the fallback when the group lookup yields null. With it off, only the
            // configured category is used. With neither available, kO_Id stays null and the column
            // gets DBNull.
            if (NotifySettings.SetKategoria) {
                if (!string.IsNullOrEmpty(transaction.TransactionGroupName)) {
                    kO_Id = GetKategoriaId(conn, transImport, transaction.TransactionGroupName);
                }
                if (kO_Id == null && !string.IsNullOrEmpty(NotifySettings.KategoriaOperacji)) {
                    kO_Id = GetKategoriaId(conn, transImport, NotifySettings.KategoriaOperacji);
                }
            }
            else if (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji)) {
                kO_Id = GetKategoriaId(conn, transImport, NotifySettings.KategoriaOperacji);
            }

            //Identyfikator (także klucz główny) operacji
            int? nzf_Id = null;

            //nzf_Tytulem
            //Na długi tytuł Automatycznie generowana przez Subiekta notatka

            string tytul = "";

            string[] desc = (transaction.TransactionDescription ?? "").Split(new string[] { Environment.NewLine }, int.MaxValue, StringSplitOptions.None);
            if (desc.Length > 0) {
                tytul = desc[0];
            }



            //Wartość operacji pierwotna
            decimal nzf_WartoscPierwotna = Math.Abs(transaction.TransactionAmount);

            //Wartość operacji w walucie
            decimal nzf_WartoscWaluta = Math.Abs(transaction.TransactionAmount);

            // The VAT amounts stay zero unless a split payment is detected below; kwotaRachunkuVAT
            // also requires an incoming amount.
            decimal nzf_VATPierwotny = 0.0M;
            decimal nzf_VATPozostalo = 0.0M;
            decimal kwotaRachunkuVAT = 0.0M;

            //Symbol waluty
            string nzf_IdWaluty = _a.AccountCurrency.ToUpper();

            //Kurs waluty
            decimal? nzf_Kurs = 1.0M;

            //Rodzaj kursu (1 - kurs waluty; 2 - kurs przeliczenia)
            NotifySubiektGT.RodzajKursu nzf_RodzajKursu = (NotifySubiektGT.RodzajKursu)NotifySettings.TypKursu;

            //Uzyskanie symbolu tabeli kursów
            string kursWalutyDocelowejNBP_SymbolTabeliKursow = NotifySettings.TabelaKursuSymbol;//"059*/A/NBP/"; "059*/*/NBP/";

            // This is the number of currency units the rate is quoted for. It stays 1 for PLN and
            // is replaced by PobierzKursWaluty for a foreign currency. The same value is written
            // to nzf_LiczbaJednostek on every inserted row.
            int liczbaJednostek = 1;

            //flagi
            bool splitpayment = false;
            decimal splitpaymentvat = 0.0M;
            string splitPaymentNumerRachunku = string.Empty;
            string splitPaymentNrFaktury = string.Empty;

            // Split payment is checked only when the setting is on, the currency is PLN and the
            // description does not contain _rachVATNumerRachunku. IsSplitPayment is called last,
            // so its outputs are produced only when the cheaper checks pass. On success, the VAT
            // amount and the invoice number it parsed are used.
            if ((NotifySettings.IdentyfikacjaPlatnosciPodzielonej) && (nzf_IdWaluty == "PLN") && (!(transaction.TransactionDescription ?? "").Contains(_rachVATNumerRachunku)) && IsSplitPayment(transaction, out splitpaymentvat, out splitPaymentNumerRachunku, out splitPaymentNrFaktury)) {
                nzf_VATPierwotny = splitpaymentvat;
                nzf_VATPozostalo = splitpaymentvat;
                // The invoice number is cut to its first 35 characters, so a 40-character number
                // keeps only 35.
                splitPaymentNrFaktury = (splitPaymentNrFaktury.Length <= 35) ? splitPaymentNrFaktury : splitPaymentNrFaktury.Substring(0, 35);
                // VAT is booked to the VAT account only for incoming amounts. An outgoing or zero
                // amount keeps kwotaRachunkuVAT at zero, which later prevents the technical VAT
                // operations from being created.
                kwotaRachunkuVAT = (transaction.TransactionAmount > 0.0M) ? splitpaymentvat : 0.0M;
                splitpayment = true;
            }

            //Data tabeli kursów
            DateTime? nzf_DataKursu = null;
            int? nzf_IdBanku = null;

            // The rate-table symbol is a template and is resolved only for a non-PLN account with
            // a configured symbol. PLN keeps rate 1.0, no rate date and no bank id.
            if ((nzf_IdWaluty != "PLN") && !string.IsNullOrEmpty(kursWalutyDocelowejNBP_SymbolTabeliKursow)) {
                nzf_DataKursu = transaction.TransactionBookingDate;
                // {NBP-1D} moves the rate date back one day and replaces it with GetWorkingDay's
                // result. This must happen before the {yyyy}, {MM}, {dd} and {NBP} substitutions
                // so that all of them use the shifted date; the placeholder is then reduced to
                // {NBP}.
                if (kursWalutyDocelowejNBP_SymbolTabeliKursow.Contains("{NBP-1D}")) {
                    nzf_DataKursu = nzf_DataKursu.Value.AddDays(-1);
                    nzf_DataKursu = GetWorkingDay(nzf_DataKursu.Value);
                    kursWalutyDocelowejNBP_SymbolTabeliKursow = kursWalutyDocelowejNBP_SymbolTabeliKursow.Replace("{NBP-1D}", "{NBP}");
                }
                kursWalutyDocelowejNBP_SymbolTabeliKursow = kursWalutyDocelowejNBP_SymbolTabeliKursow.Replace("{yyyy}", nzf_DataKursu.Value.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture));
                kursWalutyDocelowejNBP_SymbolTabeliKursow = kursWalutyDocelowejNBP_SymbolTabeliKursow.Replace("{MM}", nzf_DataKursu.Value.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
                kursWalutyDocelowejNBP_SymbolTabeliKursow = kursWalutyDocelowejNBP_SymbolTabeliKursow.Replace("{dd}", nzf_DataKursu.Value.ToString("dd", System.Globalization.CultureInfo.InvariantCulture));
                // {NBP} becomes GetWorkingDays' count from 1 January to the rate date, left-padded
                // to three digits. A count of 7 gives '007', and a count of 123 stays '123'.
                int liczbaDniRoboczychOdBiezacegoRoku = GetWorkingDays(new DateTime(nzf_DataKursu.Value.Year, 1, 1), nzf_DataKursu.Value);
                kursWalutyDocelowejNBP_SymbolTabeliKursow = kursWalutyDocelowejNBP_SymbolTabeliKursow.Replace("{NBP}", liczbaDniRoboczychOdBiezacegoRoku.ToString().PadLeft(3, '0'));



                // The resolved symbol and date select a rate table and also return the bank id
                // stored in nzf_IdBanku. A missing table throws before any row is inserted. The
                // message shows the configured template, the resolved symbol and the ISO date.
                int? tabela_Id = GetTabelaKursowId(conn, transImport, kursWalutyDocelowejNBP_SymbolTabeliKursow, nzf_DataKursu.Value, out nzf_IdBanku);
                if (tabela_Id == null) {
                    string em1 = "Insert GT: Błąd eksportu transakcji: Brak tabeli kursowej {0}=>{1} na datę {2}.\r\nOperacja pozostanie w kolejce.";
                    string em2 = NotifySettings.TabelaKursuSymbol;
                    string em3 = kursWalutyDocelowejNBP_SymbolTabeliKursow;
                    string em4 = nzf_DataKursu.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    throw new Exception(string.Format(em1, em2, em3, em4));
                }



                // The rate is looked up in the found table for the configured rate type.
                // liczbaJednostek is overwritten by the call's out value.
                nzf_Kurs = PobierzKursWaluty(conn, transImport, nzf_IdWaluty, tabela_Id.Value, nzf_DataKursu.Value, nzf_RodzajKursu, out liczbaJednostek);

                //kurs jest ustawiony na typ tabeli kursowe, więc jak nie ma
                //tabeli w danym dniu, należy poinformować operatora, ze w
                //takim dniu nie ma tabeli
                if (nzf_Kurs == null) {
                    throw new Exception("Insert GT: Brak definicji kursu waluty " + nzf_IdWaluty + " na dzień " + nzf_DataKursu.Value.Date.ToString("dd-MM-yyyy"));
                }




                // Converts the absolute account-currency amount to PLN. For example, 100.00 at
                // rate 4.3215 per 1 unit gives 432.15, and 1000 at rate 2.80 per 100 units gives
                // 28.00. Rounding happens only when the value is bound to nzf_Wartosc.
                nzf_WartoscPierwotna = (nzf_WartoscWaluta * nzf_Kurs.Value / (decimal)liczbaJednostek);
            }

            // With ImportOnlyPaymentDetails, the title falls back from the extracted payment
            // details to the description and then to the transaction type. Without it, the
            // description is used with the type as fallback. Each step treats null as empty.
            string nzf_TytulemStr = PaymentDetails ?? "";
            if (NotifySettings.ImportOnlyPaymentDetails) {
                if (string.IsNullOrEmpty(nzf_TytulemStr)) {
                    nzf_TytulemStr = transaction.TransactionDescription ?? "";
                }
                if (string.IsNullOrEmpty(nzf_TytulemStr)) {
                    nzf_TytulemStr = transaction.TransactionType ?? "";
                }
            }
            else {
                nzf_TytulemStr = transaction.TransactionDescription ?? "";
                if (string.IsNullOrEmpty(nzf_TytulemStr)) {
                    nzf_TytulemStr = transaction.TransactionType ?? "";
                }
            }
            // The cut to 144 characters matches the VarChar(144) size declared for @nzf_Tytulem on
            // the main insert.
            nzf_TytulemStr = (nzf_TytulemStr.Length <= 144) ? nzf_TytulemStr : nzf_TytulemStr.Substring(0, 144);


            string nzf_OpisStr = "";
            // The note is filled only when the setting asks for it, otherwise it is empty. It is
            // cut to 255 characters to match the VarChar(255) parameter.
            if (NotifySettings.ImportujOpisOperacjiDoPolaOpis) {
                nzf_OpisStr = transaction.TransactionDescription ?? "";
            }
            nzf_OpisStr = (nzf_OpisStr.Length <= 255) ? nzf_OpisStr : nzf_OpisStr.Substring(0, 255);

            cmd = conn.CreateCommand();

            cmd.Transaction = transImport;

            // The id is reserved through spIdentyfikator: the table name and a count of 1 go in,
            // and the InputOutput @wynik comes back as the new nz__Finanse id. Every later insert
            // in this method reserves its id the same way.
            cmd.CommandText = "spIdentyfikator";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@nazwa", "nz__Finanse");
            cmd.Parameters.AddWithValue("@liczba", 1);
            cmd.Parameters.AddWithValue("@wynik", 0);
            cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

            cmd.ExecuteNonQuery();
            nzf_Id = (int)cmd.Parameters["@wynik"].Value;


            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = transImport;
            // The configured SQL script is spliced between the @Importuj declaration and the IF,
            // so it can set @Importuj to 0. In that case no row is inserted, SELECT NULL is
            // returned, nzf_Id becomes null, and the VAT, linking and settlement steps are all
            // skipped, although transImport is still committed.
            cmd.CommandText = @"
DECLARE @Importuj BIT;
SET @Importuj = 1;
" + NotifySettings.ScriptSQLBeforeImportTransaction + @"

IF (@Importuj = 1)
BEGIN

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
,nzf_IdKasy
,nzf_Numer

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
,nzf_PodtypPP
,nzf_VATPierwotnyWaluta
,nzf_VATPierwotny
,nzf_VATPozostaloWaluta
,nzf_VATPozostalo
,nzf_KwotaRachunkuVAT
,nzf_NrFaktury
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
,@nzf_IdKasy
,@nzf_Numer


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
,@nzf_PodtypPP
,@nzf_VATPierwotnyWaluta
,@nzf_VATPierwotny
,@nzf_VATPozostaloWaluta
,@nzf_VATPozostalo
,@nzf_KwotaRachunkuVAT
,@nzf_NrFaktury
)

    SELECT @nzf_Id;

END;
ELSE
BEGIN
	SELECT NULL
END;

";
            cmd.Parameters.AddWithValue("@nzf_Id", nzf_Id);

            cmd.Parameters.AddWithValue("@nzf_Data", transaction.TransactionBookingDate.Date);



            //Typ
            if (rb_Id != null) {
                // The operation type follows the sign of the amount. Only an amount above zero
                // counts as a receipt, so a zero amount is booked as a payout. The same sign rule
                // is applied to nzf_Zrodlo and to the bank NumerPelny text.
                cmd.Parameters.AddWithValue("@nzf_Typ", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.TypOperacji.BankPrzyjmieWplata : NotifySubiektGT.TypOperacji.BankWydaWyplata);
            }
            else if (kasa_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_Typ", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.TypOperacji.KasaPrzyjmieWplata : NotifySubiektGT.TypOperacji.KasaWydaWyplata);
            }

            //Wartości
            cmd.Parameters.AddWithValue("@nzf_WartoscPierwotna", 0.0M);
            // Both original-value columns are written as zero. The amount goes to nzf_Wartosc
            // (PLN) and nzf_WartoscWaluta (account currency), and the two repayment columns are
            // also zero for a new operation.
            cmd.Parameters.AddWithValue("@nzf_WartoscPierwotnaWaluta", 0.0M);


            // Only the PLN value is rounded, to 2 places with midpoint away from zero, so 432.145
            // is stored as 432.15. nzf_WartoscWaluta keeps the unrounded absolute amount.
            cmd.Parameters.AddWithValue("@nzf_Wartosc", Math.Round(nzf_WartoscPierwotna, 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@nzf_WartoscWaluta", nzf_WartoscWaluta);

            //Splata musi byc zero
            cmd.Parameters.AddWithValue("@nzf_Splata", 0.0M);
            cmd.Parameters.AddWithValue("@nzf_SplataWaluta", 0.0M);
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", nzf_IdWaluty);
            // nzf_Kurs cannot be null here: it starts at 1.0 and the foreign-currency path throws
            // when the rate lookup returns null.
            cmd.Parameters.AddWithValue("@nzf_Kurs", nzf_Kurs.Value);
            cmd.Parameters.AddWithValue("@nzf_RodzajKursu", nzf_RodzajKursu);

            cmd.Parameters.Add("@nzf_Tytulem", SqlDbType.VarChar, 144).Value = nzf_TytulemStr;

            cmd.Parameters.AddWithValue("@nzf_StopaOdsetek", 0.00M);

            if (adr_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdAdresu", adr_Id.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdAdresu", System.DBNull.Value);
            }
            if (adrh_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", adrh_Id.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", System.DBNull.Value);
            }

            if (kh_Id2 != null) {
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", kh_Id2.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", System.DBNull.Value);
            }

            // An unidentified operation is written as Podmiot with null object and address ids,
            // whatever the type variable holds.
            cmd.Parameters.AddWithValue("@nzf_TypObiektu", (kh_Id2 == null) ? NotifySubiektGT.TypObiektu.Podmiot : _typobiektInformacjaDoDokumentu);

            if (kO_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", kO_Id.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", System.DBNull.Value);
            }

            cmd.Parameters.AddWithValue("@nzf_IdWystawil", idOperatora);
            cmd.Parameters.AddWithValue("@nzf_Wystawil", NotifySettings.OperatorNazwa);

            cmd.Parameters.AddWithValue("@nzf_Przeniesiony", 0);
            cmd.Parameters.AddWithValue("@nzf_Nota", 0);


            if (rb_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_Zrodlo", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.ZrodloOperacji.WplataBankowa : NotifySubiektGT.ZrodloOperacji.WyplataBankowa);
            }
            else if (kasa_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_Zrodlo", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.ZrodloOperacji.WplataKasowa : NotifySubiektGT.ZrodloOperacji.WyplataKasowa);
            }




            // An ImportProgram of 0 maps to SubiektGT and 1 maps to Rewizor; any other value,
            // including negatives, maps to Gratyfikant. The two VAT inserts use the same mapping.
            cmd.Parameters.AddWithValue("@nzf_Program", NotifySettings.ImportProgram == 0 ? NotifySubiektGT.OperacjaZProgramu.SubiektGT : NotifySettings.ImportProgram == 1 ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant);

            cmd.Parameters.AddWithValue("@nzf_Powiazanie", 0);
            cmd.Parameters.AddWithValue("@nzf_Korekta", 0);


            // A bank operation has no register or number and gets a fixed receipt or payout label
            // as its full number. A cash operation carries kasa_Id and leaves both number fields
            // null.
            if (rb_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdKasy", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@nzf_Numer", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@nzf_NumerPelny", (transaction.TransactionAmount > 0.0M) ? "wpłata bankowa" : "wypłata bankowa");
            }
            else if (kasa_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdKasy", kasa_Id);
                cmd.Parameters.AddWithValue("@nzf_Numer", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@nzf_NumerPelny", System.DBNull.Value);
            }


            // The flag is 5 exactly when the operation will be linked to a statement or a cash
            // report at the end, and 0 otherwise.
            cmd.Parameters.AddWithValue("@nzf_Import", (wb_Id == null && rk_Id == null) ? 0 : 5);

            cmd.Parameters.Add("@nzf_Opis", SqlDbType.VarChar, 255).Value = nzf_OpisStr;

            cmd.Parameters.AddWithValue("@nzf_GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
            // Zaliczka and DlaNieznany are complementary: an identified object gives 1/0 and an
            // unidentified one gives 0/1.
            cmd.Parameters.AddWithValue("@nzf_Zaliczka", kh_Id2 == null ? 0 : 1);
            cmd.Parameters.AddWithValue("@nzf_DlaNieznany", kh_Id2 == null ? 1 : 0);
            if (rb_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdRachunku", rb_Id);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdRachunku", System.DBNull.Value);
            }

            if (rbh_Id != null) {
                cmd.Parameters.AddWithValue("@nzf_IdRachunkuHist", rbh_Id);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdRachunkuHist", System.DBNull.Value);
            }



            cmd.Parameters.AddWithValue("@nzf_Status", NotifySubiektGT.OperacjaStatus.DoUzgodnienia);

            if (wb_Id != null) {
                // An empty statement number is written when the operation belongs to a statement
                // (wb_Id given), and DBNull otherwise.
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", "");
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", System.DBNull.Value);
            }

            cmd.Parameters.AddWithValue("@nzf_WyslanaHB", 0);
            cmd.Parameters.AddWithValue("@nzf_Wydrukowana", 0);
            cmd.Parameters.AddWithValue("@nzf_ObslugaRachunku", 0);
            cmd.Parameters.AddWithValue("@nzf_Gotowkowa", 0);

            //nzf_IdRachObiekt
            if (rach_Id2 != null) {
                cmd.Parameters.AddWithValue("@nzf_IdRachObiekt", rach_Id2.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdRachObiekt", System.DBNull.Value);
            }


            if (adr_Id2 != null) {
                cmd.Parameters.AddWithValue("@nzf_IdRachObiektHist", adr_Id2);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdRachObiektHist", System.DBNull.Value);
            }


            // 'P' and 'Z' are written only for an institution whose subtype was returned by the
            // account-number fallback. Every other case, including institutions from the mapping
            // or a cession swap without a subtype, is written as 'N'.
            if (kh_Id2 != null) {
                if ((_typobiektInformacjaDoDokumentu == TypObiektu.Instytucja) && (typInstytucji2 == 1)) {//subtyp operacji PrzelewuPodatkow
                    cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "P");
                }
                else if ((_typobiektInformacjaDoDokumentu == TypObiektu.Instytucja) && (typInstytucji2 == 2)) {//subtyp operacji PrzelewuZUS

                    cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "Z");

                }
                else {
                    cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");
                }
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");
            }

            cmd.Parameters.AddWithValue("@nzf_Transfer", 0);

            // The rate date and bank id are non-null only after the foreign-currency path has
            // resolved a rate table.
            if (nzf_DataKursu != null) {
                cmd.Parameters.AddWithValue("@nzf_DataKursu", nzf_DataKursu.Value.Date);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_DataKursu", System.DBNull.Value);
            }
            if (nzf_IdBanku != null) {
                cmd.Parameters.AddWithValue("@nzf_IdBanku", nzf_IdBanku.Value);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_IdBanku", System.DBNull.Value);
            }

            cmd.Parameters.AddWithValue("@nzf_LiczbaJednostek", liczbaJednostek);

            cmd.Parameters.AddWithValue("@nzf_MetodaKasowa", (0));
            cmd.Parameters.AddWithValue("@nzf_IdTransakcjiVat", (0));
            cmd.Parameters.AddWithValue("@nzf_IzbaCelna", (0));

            // PodtypPP marks a detected split payment. The two technical VAT rows below use a
            // separate automatic-VAT subtype.
            cmd.Parameters.AddWithValue("@nzf_PodtypPP", splitpayment ? NotifySubiektGT.RodzajPlatnosci.PlatnoscPodzielona : NotifySubiektGT.RodzajPlatnosci.Zwykla);

            // All four VAT columns hold the split-payment VAT amount, since both variables were
            // set from the same value, or zero for an ordinary payment.
            cmd.Parameters.AddWithValue("@nzf_VATPierwotnyWaluta", nzf_VATPozostalo);
            cmd.Parameters.AddWithValue("@nzf_VATPierwotny", nzf_VATPierwotny);
            cmd.Parameters.AddWithValue("@nzf_VATPozostaloWaluta", nzf_VATPozostalo);
            cmd.Parameters.AddWithValue("@nzf_VATPozostalo", nzf_VATPierwotny);
            cmd.Parameters.AddWithValue("@nzf_KwotaRachunkuVAT", kwotaRachunkuVAT);

            if (splitpayment) {
                cmd.Parameters.AddWithValue("@nzf_NrFaktury", splitPaymentNrFaktury);
            }
            else {
                cmd.Parameters.AddWithValue("@nzf_NrFaktury", DBNull.Value);
            }


            StatementExportNotifyBase.CreateParamsForTransaction(cmd, transaction);

            try {
                // ExecuteScalar returns @nzf_Id when the insert ran, or DBNull when the script
                // suppressed it; 'as int?' maps DBNull to null.
                nzf_Id = cmd.ExecuteScalar() as int?;
            }
            catch (SqlException E) {
                // A violation of the repayment check constraint is rethrown with the transaction
                // description attached. Any other SQL error is rethrown unchanged by 'throw;',
                // which keeps its stack trace.
                if (E.Message.Contains("CK_nz__Finanse_WartoscSplaty")) {
                    throw new Exception("Błąd importu operacji bankowej: " + E.Message + ".\r\nDane:" + transaction.TransactionDescription);
                }
                else {
                    throw;
                }
            }

            // The VAT pair is created only for an inserted split payment with a positive VAT
            // amount on a bank operation whose VAT account and its history are known. For example,
            // an incoming 1230.00 with 230.00 VAT produces the 1230.00 main receipt, a 230.00
            // receipt on the VAT account and a 230.00 payout on the main account.
            if (nzf_Id != null && ((NotifySettings.IdentyfikacjaPlatnosciPodzielonej) && (splitpayment) && kwotaRachunkuVAT > 0.0M && (rb_Id != null) && (rbVAT_Id != null) && (rbhVAT_Id != null))) {
                //spłata (rozliczenie kwoty PP) dokumentu VAT z dokumentem PP

                //Wstaw operację VAT-PP (1)
                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandText = "spIdentyfikator";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@nazwa", "nz__Finanse");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();
                // Both technical operations get their ids from spIdentyfikator on nz__Finanse,
                // just like the main operation.
                int nzf_IdOpVAT1 = (int)cmd.Parameters["@wynik"].Value;

                //Stwórz operację VAT
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = transImport;
                cmd.CommandText = @"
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

,nzf_TypObiektu
,nzf_Status

,nzf_IdKategorii
,nzf_IdWystawil

,nzf_Wystawil

,nzf_Zrodlo
,nzf_Program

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
,nzf_TypPrzelewu

,nzf_Transfer

,nzf_LiczbaJednostek

,nzf_MetodaKasowa
,nzf_IdTransakcjiVat
,nzf_PodtypPP
,nzf_VATPierwotnyWaluta
,nzf_VATPierwotny
,nzf_VATPozostaloWaluta
,nzf_VATPozostalo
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

,@nzf_TypObiektu
,@nzf_Status

,@nzf_IdKategorii
,@nzf_IdWystawil

,@nzf_Wystawil

,@nzf_Zrodlo
,@nzf_Program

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
,@nzf_TypPrzelewu

,@nzf_Transfer

,@nzf_LiczbaJednostek

,@nzf_MetodaKasowa
,@nzf_IdTransakcjiVat
,@nzf_PodtypPP
,@nzf_VATPierwotnyWaluta
,@nzf_VATPierwotny
,@nzf_VATPozostaloWaluta
,@nzf_VATPozostalo
)

";
                cmd.Parameters.AddWithValue("@nzf_Id", nzf_IdOpVAT1);
                cmd.Parameters.AddWithValue("@nzf_Data", transaction.TransactionBookingDate.Date);

                //Typ
                cmd.Parameters.AddWithValue("@nzf_Typ", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.TypOperacji.BankPrzyjmieWplata : NotifySubiektGT.TypOperacji.BankWydaWyplata);

                //Wartości
                cmd.Parameters.AddWithValue("@nzf_WartoscPierwotna", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_WartoscPierwotnaWaluta", 0.0M);

                // The first technical operation carries the VAT amount in PLN at rate 1.0; this
                // block can only be reached with PLN. It takes the same direction as the main
                // operation.
                cmd.Parameters.AddWithValue("@nzf_Wartosc", Math.Round(kwotaRachunkuVAT, 2, MidpointRounding.AwayFromZero));
                cmd.Parameters.AddWithValue("@nzf_WartoscWaluta", kwotaRachunkuVAT);
                cmd.Parameters.AddWithValue("@nzf_Splata", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_SplataWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_IdWaluty", nzf_IdWaluty);
                cmd.Parameters.AddWithValue("@nzf_Kurs", 1.0M);
                cmd.Parameters.AddWithValue("@nzf_RodzajKursu", nzf_RodzajKursu);

                cmd.Parameters.AddWithValue("@nzf_Tytulem", nzf_TytulemStr);

                // The technical operations are not tied to any object: they are written as
                // Podmiot, flagged as for an unknown party, and given no category.
                cmd.Parameters.AddWithValue("@nzf_TypObiektu", NotifySubiektGT.TypObiektu.Podmiot);
                cmd.Parameters.AddWithValue("@nzf_Status", NotifySubiektGT.OperacjaStatus.DoUzgodnienia);
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@nzf_IdWystawil", idOperatora);
                cmd.Parameters.AddWithValue("@nzf_Wystawil", NotifySettings.OperatorNazwa);
                cmd.Parameters.AddWithValue("@nzf_Zrodlo", (transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.ZrodloOperacji.WplataBankowa : NotifySubiektGT.ZrodloOperacji.WyplataBankowa);
                cmd.Parameters.AddWithValue("@nzf_Program", NotifySettings.ImportProgram == 0 ? NotifySubiektGT.OperacjaZProgramu.SubiektGT : NotifySettings.ImportProgram == 1 ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant);

                cmd.Parameters.AddWithValue("@nzf_NumerPelny", (transaction.TransactionAmount > 0.0M) ? "wpłata bankowa" : "wypłata bankowa");
                cmd.Parameters.AddWithValue("@nzf_Import", 0);
                cmd.Parameters.AddWithValue("@nzf_Opis", nzf_OpisStr);
                cmd.Parameters.AddWithValue("@nzf_GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
                cmd.Parameters.AddWithValue("@nzf_Zaliczka", 0);
                cmd.Parameters.AddWithValue("@nzf_DlaNieznany", 1);
                // The first operation is booked on the VAT account, so the VAT part arrives there.
                cmd.Parameters.AddWithValue("@nzf_IdRachunku", rbVAT_Id);
                cmd.Parameters.AddWithValue("@nzf_IdRachunkuHist", rbhVAT_Id);
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", System.DBNull.Value);

                cmd.Parameters.AddWithValue("@nzf_WyslanaHB", 0);
                cmd.Parameters.AddWithValue("@nzf_Wydrukowana", 0);
                cmd.Parameters.AddWithValue("@nzf_ObslugaRachunku", 0);
                cmd.Parameters.AddWithValue("@nzf_Gotowkowa", 0);
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");
                cmd.Parameters.AddWithValue("@nzf_Transfer", 0);
                cmd.Parameters.AddWithValue("@nzf_LiczbaJednostek", liczbaJednostek);

                cmd.Parameters.AddWithValue("@nzf_MetodaKasowa", (0));
                cmd.Parameters.AddWithValue("@nzf_IdTransakcjiVat", (0));

                cmd.Parameters.AddWithValue("@nzf_PodtypPP", NotifySubiektGT.RodzajPlatnosci.OperacjaAutomatycznaVat);
                cmd.Parameters.AddWithValue("@nzf_VATPierwotnyWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPierwotny", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPozostaloWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPozostalo", 0.0M);

                try {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException E) {
                    if (E.Message.Contains("CK_nz__Finanse_WartoscSplaty")) {
                        throw new Exception("Błąd importu operacji bankowej (PP-VAT1): " + E.Message + ".\r\nDane:" + transaction.TransactionDescription);
                    }
                    else {
                        throw;
                    }
                }

                //Wstaw operację VAT (2)
                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandText = "spIdentyfikator";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@nazwa", "nz__Finanse");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();
                int nzf_IdOpVAT2 = (int)cmd.Parameters["@wynik"].Value;

                //Stwórz operację VAT
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = transImport;
                cmd.CommandText = @"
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

,nzf_TypObiektu
,nzf_Status

,nzf_IdKategorii
,nzf_IdWystawil

,nzf_Wystawil

,nzf_Zrodlo
,nzf_Program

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
,nzf_TypPrzelewu

,nzf_Transfer

,nzf_LiczbaJednostek

,nzf_MetodaKasowa
,nzf_IdTransakcjiVat
,nzf_PodtypPP
,nzf_VATPierwotnyWaluta
,nzf_VATPierwotny
,nzf_VATPozostaloWaluta
,nzf_VATPozostalo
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

,@nzf_TypObiektu
,@nzf_Status

,@nzf_IdKategorii
,@nzf_IdWystawil

,@nzf_Wystawil

,@nzf_Zrodlo
,@nzf_Program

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
,@nzf_TypPrzelewu

,@nzf_Transfer

,@nzf_LiczbaJednostek

,@nzf_MetodaKasowa
,@nzf_IdTransakcjiVat
,@nzf_PodtypPP
,@nzf_VATPierwotnyWaluta
,@nzf_VATPierwotny
,@nzf_VATPozostaloWaluta
,@nzf_VATPozostalo
)

";
                // The second operation is booked on the main account with its direction inverted
                // by the negated conditions, so the VAT part leaves the main account again. In the
                // worked example, this is the 230.00 payout.
                cmd.Parameters.AddWithValue("@nzf_Id", nzf_IdOpVAT2);
                cmd.Parameters.AddWithValue("@nzf_Data", transaction.TransactionBookingDate.Date);

                //Typ
                cmd.Parameters.AddWithValue("@nzf_Typ", !(transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.TypOperacji.BankPrzyjmieWplata : NotifySubiektGT.TypOperacji.BankWydaWyplata);

                //Wartości
                cmd.Parameters.AddWithValue("@nzf_WartoscPierwotna", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_WartoscPierwotnaWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_Wartosc", Math.Round(kwotaRachunkuVAT, 2, MidpointRounding.AwayFromZero));
                cmd.Parameters.AddWithValue("@nzf_WartoscWaluta", kwotaRachunkuVAT);
                cmd.Parameters.AddWithValue("@nzf_Splata", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_SplataWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_IdWaluty", nzf_IdWaluty);
                cmd.Parameters.AddWithValue("@nzf_Kurs", 1.0M);
                cmd.Parameters.AddWithValue("@nzf_RodzajKursu", nzf_RodzajKursu);

                cmd.Parameters.AddWithValue("@nzf_Tytulem", nzf_TytulemStr);

                cmd.Parameters.AddWithValue("@nzf_TypObiektu", NotifySubiektGT.TypObiektu.Podmiot);
                cmd.Parameters.AddWithValue("@nzf_Status", NotifySubiektGT.OperacjaStatus.DoUzgodnienia);
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@nzf_IdWystawil", idOperatora);
                cmd.Parameters.AddWithValue("@nzf_Wystawil", NotifySettings.OperatorNazwa);
                cmd.Parameters.AddWithValue("@nzf_Zrodlo", !(transaction.TransactionAmount > 0.0M) ? NotifySubiektGT.ZrodloOperacji.WplataBankowa : NotifySubiektGT.ZrodloOperacji.WyplataBankowa);
                cmd.Parameters.AddWithValue("@nzf_Program", NotifySettings.ImportProgram == 0 ? NotifySubiektGT.OperacjaZProgramu.SubiektGT : NotifySettings.ImportProgram == 1 ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant);

                cmd.Parameters.AddWithValue("@nzf_NumerPelny", !(transaction.TransactionAmount > 0.0M) ? "wpłata bankowa" : "wypłata bankowa");
                cmd.Parameters.AddWithValue("@nzf_Import", 0);
                cmd.Parameters.AddWithValue("@nzf_Opis", nzf_OpisStr);
                cmd.Parameters.AddWithValue("@nzf_GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
                cmd.Parameters.AddWithValue("@nzf_Zaliczka", 0);
                cmd.Parameters.AddWithValue("@nzf_DlaNieznany", 1);
                cmd.Parameters.AddWithValue("@nzf_IdRachunku", rb_Id);
                cmd.Parameters.AddWithValue("@nzf_IdRachunkuHist", rbh_Id);
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", System.DBNull.Value);

                cmd.Parameters.AddWithValue("@nzf_WyslanaHB", 0);
                cmd.Parameters.AddWithValue("@nzf_Wydrukowana", 0);
                cmd.Parameters.AddWithValue("@nzf_ObslugaRachunku", 0);
                cmd.Parameters.AddWithValue("@nzf_Gotowkowa", 0);
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");
                cmd.Parameters.AddWithValue("@nzf_Transfer", 0);
                cmd.Parameters.AddWithValue("@nzf_LiczbaJednostek", liczbaJednostek);

                cmd.Parameters.AddWithValue("@nzf_MetodaKasowa", (0));
                cmd.Parameters.AddWithValue("@nzf_IdTransakcjiVat", (0));

                cmd.Parameters.AddWithValue("@nzf_PodtypPP", NotifySubiektGT.RodzajPlatnosci.OperacjaAutomatycznaVat);
                cmd.Parameters.AddWithValue("@nzf_VATPierwotnyWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPierwotny", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPozostaloWaluta", 0.0M);
                cmd.Parameters.AddWithValue("@nzf_VATPozostalo", 0.0M);
                try {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException E) {
                    if (E.Message.Contains("CK_nz__Finanse_WartoscSplaty")) {
                        throw new Exception("Błąd importu operacji bankowej (PP-VAT2): " + E.Message + ".\r\nDane:" + transaction.TransactionDescription);
                    }
                    else {
                        throw;
                    }
                }

                //insert powiazanie PP-VAT
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = transImport;
                cmd.CommandText = @"
INSERT INTO nz_PowiaznaniePP (nzp_IdGlownyPP, nzp_IdTechnicznyVAT, nzp_TypPowiazania) VALUES(@nzp_IdGlownyPP, @nzp_TypPowiazania1, 0)
INSERT INTO nz_PowiaznaniePP (nzp_IdGlownyPP, nzp_IdTechnicznyVAT, nzp_TypPowiazania) VALUES(@nzp_IdGlownyPP, @nzp_TypPowiazania2, 1)
";

                // Both technical ids are linked to the main operation, with link type 0 and 1.
                // This block runs only for a positive amount, so type 0 always gets the
                // VAT-account operation and type 1 the main-account one.
                cmd.Parameters.AddWithValue("@nzp_IdGlownyPP", nzf_Id);
                cmd.Parameters.AddWithValue("@nzp_TypPowiazania1", (transaction.TransactionAmount > 0.0M) ? nzf_IdOpVAT1 : nzf_IdOpVAT2);
                cmd.Parameters.AddWithValue("@nzp_TypPowiazania2", (transaction.TransactionAmount > 0.0M) ? nzf_IdOpVAT2 : nzf_IdOpVAT1);
                cmd.ExecuteNonQuery();
            }

            //Powiazanie operacji bankowych
            if (nzf_Id != null && wb_Id != null) {
                // A statement link takes precedence: when wb_Id is given, only the statement link
                // is written, even if rk_Id is also set. The link row's own id is reserved through
                // spIdentyfikator on the link table.
                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spIdentyfikator";
                cmd.Parameters.AddWithValue("@nazwa", "nz_WyciagBankowyOperacjaBankowa");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();
                int wbo_Id = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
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

                cmd.Parameters.AddWithValue("@wbo_Id", wbo_Id);
                cmd.Parameters.AddWithValue("@wbo_IdWB", wb_Id);
                cmd.Parameters.AddWithValue("@wbo_IdOB", nzf_Id);
                cmd.Parameters.AddWithValue("@wbo_Tytulem", string.Empty);

                cmd.ExecuteNonQuery();
            }
            else if (nzf_Id != null && rk_Id != null) {
                // The cash-report link is written only when no statement was given, with its id
                // reserved the same way.
                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spIdentyfikator";
                cmd.Parameters.AddWithValue("@nazwa", "nz_RaportKasowyDokumentKasowy");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();
                int rkd_Id = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();

                cmd.Transaction = transImport;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
INSERT INTO 
    [nz_RaportKasowyDokumentKasowy]
(
 rkd_Id
,rkd_IdRK
,rkd_IdDK
)
    VALUES (
 @rkd_Id
,@rkd_IdRK
,@rkd_IdDK
)

";
                cmd.Parameters.AddWithValue("@rkd_Id", rkd_Id);
                cmd.Parameters.AddWithValue("@rkd_IdRK", rk_Id);
                cmd.Parameters.AddWithValue("@rkd_IdDK", nzf_Id);

                cmd.ExecuteNonQuery();
            }

            // The imported operation, its VAT pair and its link become durable here. Nothing in
            // the settlement phase below can undo them.
            transImport.Commit();
            // Settlement is attempted only for an inserted bank operation with an identified
            // object. Cash operations and unidentified ones are returned right after the commit.
            if (nzf_Id != null && rb_Id != null && kh_Id2 != null) {
                SqlTransaction transImport2 = null;
                try {
                    transImport2 = conn.BeginTransaction();

                    //próba zaliczenia nadpłat i cesji
                    if (nzf_IdRozliczenia != null && (!rozliczono)) {
                        // A cession match found during identification is settled first, using the
                        // stored item id, amount and method, with a null method passed as empty.
                        LogMsg("Próba rozliczenia cesji...");
                        rozliczono = RozliczDokument(conn, transImport2, (int)nzf_Id, transaction, nzf_IdRozliczenia.Value, rozliczenieKwota, rozliczenieSposob ?? "");
                    }

                    //próba rozliczenia po kwocie i numerze dokumentu
                    if ((NotifySettings.RozliczajByDokumentFinansowy) && (!rozliczono) && (!rozliczono)) {
                        // The trade-document lookup is repeated inside the new transaction, to get
                        // the payer and the document's currency amounts.
                        LogMsg("Próba rozliczenia po kwocie i numerze dokumentu...");
                        string FVKwotaDokumentuWaluta_2 = "";
                        string FVKwotaRozliczonaWaluta_2 = "";
                        int? kh_Id3 = null;

                        // The document number is looked up again inside the new transaction. This
                        // overwrites dokIdZidentyfikowany, which is no longer read after this point.
                        GetKontrahentIdByNumerDokumentuHandlowego(conn, transImport2, PaymentDetails, transaction, out kh_Id3, out FVKwotaDokumentuWaluta_2, out FVKwotaRozliczonaWaluta_2, out dokIdZidentyfikowany);

                        if (kh_Id3 != null) {
                            // When the document's payer is the identified object, an incoming
                            // payment settles using the document amount and an outgoing one using
                            // the already-settled amount. A zero amount matches neither branch.
                            if (kh_Id3 == kh_Id2.Value) {
                                LogMsg("+zgodny płatnik na dokumencie... " + FVKwotaDokumentuWaluta_2 + " " + FVKwotaRozliczonaWaluta_2);
                                if (transaction.TransactionAmount > 0.0M && !string.IsNullOrEmpty(FVKwotaDokumentuWaluta_2)) {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transImport2, (int)nzf_Id, transaction, kh_Id2.Value, _typobiektInformacjaDoDokumentu, FVKwotaDokumentuWaluta_2);
                                }
                                else if (transaction.TransactionAmount < 0.0M && !string.IsNullOrEmpty(FVKwotaRozliczonaWaluta_2)) {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transImport2, (int)nzf_Id, transaction, kh_Id2.Value, _typobiektInformacjaDoDokumentu, FVKwotaRozliczonaWaluta_2);
                                }
                            }
                            else if (NotifySettings.RozliczajByDokumentFinansowyGdyInnyPlatnik) {
                                // A document whose payer differs from the identified object is
                                // settled only when this setting allows it, again against the
                                // identified object.
                                LogMsg("+inny płatnik na dokumencie... " + FVKwotaDokumentuWaluta_2 + " " + FVKwotaRozliczonaWaluta_2);
                                if (transaction.TransactionAmount > 0.0M && !string.IsNullOrEmpty(FVKwotaDokumentuWaluta_2)) {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transImport2, (int)nzf_Id, transaction, kh_Id2.Value, _typobiektInformacjaDoDokumentu, FVKwotaDokumentuWaluta_2);
                                }
                                else if (transaction.TransactionAmount < 0.0M && !string.IsNullOrEmpty(FVKwotaRozliczonaWaluta_2)) {
                                    rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, transImport2, (int)nzf_Id, transaction, kh_Id2.Value, _typobiektInformacjaDoDokumentu, FVKwotaRozliczonaWaluta_2);
                                }
                            }
                        }
                        else {
                            // The document lookup found no payer, either because the document had
                            // none or because the payment gave no document number.
                            LogMsg("-brak płatnika na dokumencie... " + FVKwotaDokumentuWaluta_2 + " " + FVKwotaRozliczonaWaluta_2 + " lub nie podano numeru dokumentu");
                        }
                    }

                    //próba rozliczenia samą kwotą
                    if ((NotifySettings.RozliczajByKwota) && (!rozliczono)) {
                        // The last attempt matches open items of the identified object by amount
                        // alone.
                        LogMsg("Próba rozliczenia po samej kwocie...");
                        rozliczono = RozliczDokumentByKontrahentKwota(conn, transImport2, (int)nzf_Id, transaction, kh_Id2.Value, _typobiektInformacjaDoDokumentu);
                    }

                    // Any successful settlement is committed before the diagnostic logging, so a
                    // failure while logging rolls back only work that is already committed.
                    transImport2.Commit();

                    LogMsg(string.Format("Status rozliczenia operacji finansowej ID = {0} = '{1}'.", nzf_Id.Value, rozliczono));

                    if ((base.LoggingEnabled) && (!rozliczono)) {
                        // For unsettled operations, when logging is on, a query is built and
                        // handed to GetSQLCommandAsText. It lists open items dated within
                        // IdentifyMaxPeriodInDays of today whose currency value equals the
                        // absolute converted amount. The '(1=0) OR' leaves only the second
                        // condition in effect.
                        LogMsg(string.Format("Lista dostępnych rozrachunków... (ostatnie {0} dni, wartość bezwzględna: {1} {2}).", NotifySettings.IdentifyMaxPeriodInDays, Math.Abs(nzf_WartoscPierwotna), _a.AccountCurrency ?? ""));
                        SqlCommand cmd_rp = new SqlCommand();
                        cmd_rp.CommandText = @"
SELECT 
    v.[nzf_Id], 
    v.[nzf_NumerPelny],      
    f.[nzf_IdObiektu],
    f.[nzf_TypObiektu],
    f.[nzf_WartoscWaluta],
    f.[nzf_Splata],
    f.[nzf_SplataWaluta],
    v.[nzf_Typ],
    v.[naleznosc],
    v.[zobowiazanie],
    v.[nzf_Data]
FROM 
    [vwFinanseRozNierozliczone] v
JOIN 
    [nz__Finanse] f 
ON 
    v.nzf_Id = f.nzf_Id 
WHERE
(1=0)
OR
(
  (v.[nzf_Data] >= @nzf_Data)
AND
  (f.[nzf_WartoscWaluta] = @nzf_WartoscWaluta)
)
";
                        cmd_rp.Parameters.AddWithValue("@nzf_WartoscWaluta", Math.Abs(nzf_WartoscPierwotna));
                        cmd_rp.Parameters.AddWithValue("@nzf_Data", DateTime.Today.AddDays((-1) * NotifySettings.IdentifyMaxPeriodInDays));
                        string text = GetSQLCommandAsText(cmd_rp);
                        LogMsg(text);
                    }
                }
                catch (Exception E_Rozlicz) {
                    // Any settlement error is shown as a toast and the settlement transaction is
                    // rolled back when it was started. The imported operation stays committed, and
                    // its id is still returned.
                    OnPostToastNotification(new PostToastNotificationEventArgs(GateName, "Wystąpił problem przy rozliczaniu dokumentu:\r\n" + E_Rozlicz.Message, null));
                    if (transImport2 != null) {
                        transImport2.Rollback();
                    }
                }
            }

            // Returns null only when the before-import script suppressed the insert; the mapping
            // skip returned null earlier.
            return nzf_Id;
        }
    }
}
