/*
 * Loads an e-invoice XML of structure FA (3) into the inherited Dokument as a sales or purchase
 * invoice or a correction. The constructor parses the XML once and keeps the document, its root
 * namespace and its Fa element for both public methods. It also sets the counterparty role from
 * the document type code. CanImport checks the file against the expected own NIP and the document
 * type and returns a message on the first failure. ImportFromObrazXML does not call CanImport; it
 * fills dates, counterparty, annotations, payment, remarks, positions, numbering and correction
 * data, using repository lookups, and rethrows any failure with the whole XML attached.
 */
using dorvaRel.ORM.Imports;
using dorvaRel.ORM.Repositories;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace dorvaRel.ORM.Imports
    {
    using dorvaRel.ORM.Models.Cennik;
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Kontrahenci;
    using dorvaRel.ORM.Models.Ustawienia;
    public class DokumentImportFA3 : DokumentImport
        {
        /// <summary>
        /// Shared by both methods; set only in the constructor, so every element lookup is
        /// qualified with _ns, the namespace of the root element.
        /// </summary>
        XDocument _xDoc;
        XNamespace _ns;
        /// <summary>
        /// Null when the root has no Fa element; CanImport reads it with null-conditional access
        /// and reports a missing currency in that case.
        /// </summary>
        XElement _xFa;

        /// <summary>
        /// XDocument.Parse throws on malformed XML, so a bad file fails here before either method
        /// can be called.
        /// </summary>
        public DokumentImportFA3(DokumentDetails d, int typDokumentuId, string typDokumentuKod, string obrazXML) : base(d, typDokumentuId, typDokumentuKod)
            {
            // Purchase types (FVZ, FVZK) get role "S" and sales types (FVS, FVSK) get role "N";
            // any other code leaves the role unchanged, so CanImport finds no matching NIP and
            // ImportFromObrazXML reads no counterparty.
            if (typDokumentuKod == "FVZ" || typDokumentuKod == "FVZK")
                {
                Dokument.KontrahentRola = "S";
                }
            else if (typDokumentuKod == "FVS" || typDokumentuKod == "FVSK")
                {
                Dokument.KontrahentRola = "N";
                }
            _xDoc = XDocument.Parse(obrazXML);
            _ns = _xDoc.Root.Name.Namespace;
            _xFa = _xDoc.Root.Element(_ns + "Fa");
            }


        //Walidacja pliku XML e-Faktury przed importem dokumentu:
        //podmiotNIP - oczekiwany NIP własnego podmiotu.
        public bool CanImport(string podmiotNIP, out string validationMessage)
            {
            // Checks run in a fixed order (namespace, own NIP, currency, invoice kind, then
            // correction rules) and stop at the first failure, so the message describes only that
            // one problem.
            validationMessage = "";

            // A substring test on the namespace name, so a root namespace that merely contains the
            // expected one is also accepted.
            if (!_xDoc.Root.Name.Namespace.NamespaceName.Contains("http://crd.gov.pl/wzor/2025/06/25/13775/"))
                {
                validationMessage = $"Plik XML ma niezgodny format - niepoprawna przestrzeń nazw: '{_xDoc.Root.Name.Namespace.NamespaceName}'.";
                return false;
                }

            XElement podmiot1 = _xDoc.Root.Element(_ns + "Podmiot1");
            XElement podmiot2 = _xDoc.Root.Element(_ns + "Podmiot2");
            var nip = "";

            // The own company is the party opposite the counterparty: for a purchase (role "S") it
            // is the buyer in Podmiot2, for a sale (role "N") the seller in Podmiot1.
            if (Dokument.KontrahentRola == "S")
                {
                nip = podmiot2?.Element(_ns + "DaneIdentyfikacyjne")?.Element(_ns + "NIP")?.Value ?? "";
                }
            else if (Dokument.KontrahentRola == "N")
                {
                nip = podmiot1?.Element(_ns + "DaneIdentyfikacyjne")?.Element(_ns + "NIP")?.Value ?? "";
                }

            // A missing party, identification section or NIP element leaves nip empty, which fails
            // this comparison for any non-empty expected NIP.
            if (podmiotNIP != nip)
                {
                validationMessage = $"Plik e-Faktury zawiera niezgodny NIP podmiotu: '{nip}', oczekiwany: '{podmiotNIP}'.";
                return false;
                }

            string kodWaluty = _xFa?.Element(_ns + "KodWaluty")?.Value ?? "";
            // Only documents in PLN pass; a missing currency element reads as empty and is
            // rejected as well.
            if (kodWaluty != "PLN")
                {
                validationMessage = $"Plik e-Faktury zawiera nieobsługiwaną walutę dokumentu: '{kodWaluty}'.";
                return false;
                }


            string rodzajFaktury = _xFa?.Element(_ns + "RodzajFaktury")?.Value ?? "";
            if (rodzajFaktury != "VAT" && rodzajFaktury != "KOR")
                {
                validationMessage = $"Nieobsługiwany typ e-faktury: '{rodzajFaktury}'.";
                return false;
                }

            // VAT invoices must be imported as FVS or FVZ and corrections (KOR) as FVSK or FVZK;
            // any other pairing is rejected.
            if (rodzajFaktury == "VAT")
                {
                if (Dokument.TypDokumentuKod != "FVS" && Dokument.TypDokumentuKod != "FVZ")
                    {
                    validationMessage = $"Niepasujący typ e-faktury: '{rodzajFaktury}' dla dokumentu o typie: '{Dokument.TypDokumentuKod}'.";
                    return false;
                    }
                }
            else if (rodzajFaktury == "KOR")
                {
                if (Dokument.TypDokumentuKod != "FVSK" && Dokument.TypDokumentuKod != "FVZK")
                    {
                    validationMessage = $"Niepasujący typ e-faktury: '{rodzajFaktury}' dla dokumentu o typie: '{Dokument.TypDokumentuKod}'.";
                    return false;
                    }

                // A correction can be imported only when the caller has already linked the
                // corrected document, so this checks Dokument rather than the XML.
                if (Dokument.DokumentKorygowanyId == null)
                    {
                    validationMessage = "Brak informacji o id dokumentu korygowanego (pierwotnego).";
                    return false;
                    }
                // _xFa is known to be non-null here because the currency check above needed it.
                var daneFaKorygowanej = _xFa.Elements(_ns + "DaneFaKorygowanej");
                // More than one DaneFaKorygowanej means a collective correction of several
                // invoices; rejecting it also keeps the SingleOrDefault call in ImportFromObrazXML
                // from throwing.
                if (daneFaKorygowanej.Count() > 1)
                    {
                    validationMessage = $"Nieobsługiwany typ e-Faktury: '{rodzajFaktury}' - korekta zbiorcza.";
                    return false;
                    }
                }

            return true;
            }

        public void ImportFromObrazXML()
            {
            try
                {
                XElement xSekcja = null;
                XElement _xPodmiot = null;
                var wartoscTxt = "";
                var czyKorekta = "";
                var czyFakturaRozliczeniowa = false;

                // Kept in czyKorekta and compared with "KOR" later to switch on correction
                // handling for positions and for the corrected invoice data.
                var rodzajFaktury = _xFa?.Element(_ns + "RodzajFaktury")?.Value ?? "";
                czyKorekta = rodzajFaktury;

                //Data wystawienia
                Dokument.DataWystawieniaDokumentu = null;
                // The dates are reset to null first, so a missing element leaves them empty; a
                // value that is not exactly yyyy-MM-dd makes ParseExact throw, and the outer catch
                // reports it.
                wartoscTxt = _xFa.Element(_ns + "P_1")?.Value;
                if (!String.IsNullOrEmpty(wartoscTxt))
                    {
                    Dokument.DataWystawieniaDokumentu = DateTime.ParseExact(wartoscTxt, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                //Miejsce wystawienia
                Dokument.MiejsceWystawieniaDokumentu = _xFa.Element(_ns + "P_1M")?.Value ?? "";

                //Data dostawy usługi
                Dokument.DataOperacjiGospodarczej = null;
                wartoscTxt = _xFa.Element(_ns + "P_6")?.Value;
                if (!String.IsNullOrEmpty(wartoscTxt))
                    {
                    Dokument.DataOperacjiGospodarczej = DateTime.ParseExact(wartoscTxt, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }

                //Dane kontrahenta
                _xPodmiot = null;
                // The counterparty is the party on the other side from the own company: the seller
                // (Podmiot1) on a purchase, the buyer (Podmiot2) on a sale.
                if (Dokument.KontrahentRola == "S")
                    {
                    _xPodmiot = _xDoc.Root.Element(_ns + "Podmiot1");
                    }
                else if (Dokument.KontrahentRola == "N")
                    {
                    _xPodmiot = _xDoc.Root.Element(_ns + "Podmiot2");
                    }
                if (_xPodmiot != null)
                    {
                    var podmiotPrefiksPodatnika = _xPodmiot.Element(_ns + "PrefiksPodatnika")?.Value ?? "";
                    xSekcja = _xPodmiot.Element(_ns + "DaneIdentyfikacyjne");
                    if (xSekcja != null)
                        {
                        var podmiotNip = xSekcja.Element(_ns + "NIP")?.Value ?? "";
                        var podmiotNazwa = xSekcja.Element(_ns + "Nazwa")?.Value ?? "";

                        // Name and NIP from the file are copied even when no existing counterparty
                        // matches, so the document still carries them without a KontrahentId.
                        Dokument.KontrahentNazwa = podmiotNazwa;
                        Dokument.KontrahentNipEU = podmiotPrefiksPodatnika;
                        Dokument.KontrahentNip = podmiotNip;
                        Dokument.KontrahentNipTyp = "N";

                        // Searches existing counterparties by NIP only; the enabled parameter pair
                        // is the third one.
                        List<KontrahentList> rList = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentListByParams(
                            false, null,
                            false, null,
                            true, podmiotNip,
                            false, null,
                            false, null,
                            false, null,
                            false, null,
                            null);

                        if (rList.Count == 1)
                            {
                            //Importujemy dane kontrahenta TYLKO wtedy, kiedy identyfikacja kontrahenta jest pewna, tzn. jest tylko jeden rekord dopasowany po Nip.
                            Dokument.KontrahentId = rList[0].Id;
                            }
                        }

                    xSekcja = _xPodmiot.Element(_ns + "Adres");
                    if (xSekcja != null)
                        {
                        // KodKraju is read without a null check, so an address without it throws
                        // and the outer catch reports the failure.
                        var podmiotAdresKodKraju = xSekcja.Element(_ns + "KodKraju").Value;

                        var panstwaSlownik = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("PANSTWA");

                        Dokument.KontrahentAdres = new Models.Adresy.Adres();
                        // PanstwoId stays null when no country in the dictionary has this code;
                        // SingleOrDefault throws if several entries share it.
                        Dokument.KontrahentAdres.PanstwoId = panstwaSlownik.Where(w => w.Kod == podmiotAdresKodKraju)?.SingleOrDefault()?.Id;

                        // The address is stored in simplified form because the file gives only two
                        // free-text lines, AdresL1 and AdresL2.
                        Dokument.KontrahentAdres.Uproszczony = true;
                        Dokument.KontrahentAdres.AdresUprLinia1 = xSekcja.Element(_ns + "AdresL1")?.Value ?? "";
                        Dokument.KontrahentAdres.AdresUprLinia2 = xSekcja.Element(_ns + "AdresL2")?.Value ?? "";
                        }
                    }

                //Metoda kasowa (stosowana za zgodą)
                Dokument.MetodaKasowa = false;

                //Samofakturowanie
                Dokument.Samofakturowanie = false;

                //Odwrotne obciązenie
                Dokument.OdwrotneObciazenie = false;

                //Mechanizm podzielonej płatności
                Dokument.MPP = false;

                //Zwolnienie z VAT
                Dokument.ZwolnienieVAT = false;
                // All annotation flags and texts are reset before reading Adnotacje, so a file
                // without that section leaves them false or null.
                Dokument.AdnotacjaPrawna = null;
                Dokument.ProceduraMarzy = null;

                Dokument.OznaczenieFakturyId = null;

                _xPodmiot = _xFa.Element(_ns + "Adnotacje");
                if (_xPodmiot != null)
                    {
                    // Each flag counts only when its element holds exactly "1"; a missing element
                    // reads as "0".
                    if ((_xPodmiot.Element(_ns + "P_16")?.Value ?? "0") == "1")
                        {
                        Dokument.MetodaKasowa = true;
                        }
                    if ((_xPodmiot.Element(_ns + "P_17")?.Value ?? "0") == "1")
                        {
                        Dokument.Samofakturowanie = true;
                        }
                    if ((_xPodmiot.Element(_ns + "P_18")?.Value ?? "0") == "1")
                        {
                        Dokument.OdwrotneObciazenie = true;
                        }
                    if ((_xPodmiot.Element(_ns + "P_18A")?.Value ?? "0") == "1")
                        {
                        Dokument.MPP = true;
                        }
                    xSekcja = _xPodmiot.Element(_ns + "Zwolnienie");
                    if (xSekcja != null)
                        {
                        if ((xSekcja.Element(_ns + "P_19")?.Value ?? "0") == "1")
                            {
                            Dokument.ZwolnienieVAT = true;
                            // Joins P_19A, P_19B and P_19C with spaces; missing parts become empty
                            // and Trim removes only the outer spaces, so with only P_19A = "x" the
                            // result is "x", while P_19A and P_19C without P_19B leave a double
                            // space between them.
                            Dokument.AdnotacjaPrawna = (xSekcja.Element(_ns + "P_19A")?.Value + " " + xSekcja.Element(_ns + "P_19B")?.Value + " " + xSekcja.Element(_ns + "P_19C")?.Value).Trim();
                            }
                        }
                    xSekcja = _xPodmiot.Element(_ns + "PMarzy");
                    if (xSekcja != null)
                        {
                        // When several margin-procedure flags are "1", each later check overwrites
                        // the earlier one, so P_PMarzy_3_3 ("MA") wins over the others.
                        if ((xSekcja.Element(_ns + "P_PMarzy")?.Value ?? "0") == "1")
                            {
                            if ((xSekcja.Element(_ns + "P_PMarzy_2")?.Value ?? "0") == "1")
                                {
                                Dokument.ProceduraMarzy = "MT";
                                }
                            if ((xSekcja.Element(_ns + "P_PMarzy_3_1")?.Value ?? "0") == "1")
                                {
                                Dokument.ProceduraMarzy = "MU";
                                }
                            if ((xSekcja.Element(_ns + "P_PMarzy_3_2")?.Value ?? "0") == "1")
                                {
                                Dokument.ProceduraMarzy = "MS";
                                }
                            if ((xSekcja.Element(_ns + "P_PMarzy_3_3")?.Value ?? "0") == "1")
                                {
                                Dokument.ProceduraMarzy = "MA";
                                }
                            }
                        }
                    }

                //Dane płatności
                Dokument.Zaplacono = false;
                // Payment fields are reset first, so missing or unparsable values leave them null
                // rather than keeping values from an earlier state of Dokument.
                Dokument.DataZaplaty = null;
                Dokument.TerminPlatnosci = null;
                Dokument.FormaPlatnosciId = null;

                _xPodmiot = _xFa.Element(_ns + "Platnosc");
                if (_xPodmiot != null)
                    {
                    Dokument.Zaplacono = (_xPodmiot.Element(_ns + "Zaplacono")?.Value ?? "0") == "1";
                    if (Dokument.Zaplacono)
                        {
                        DateTime dataZaplaty = DateTime.Today;
                        // DataZaplaty is set only when the date parses; otherwise it stays null
                        // even though Zaplacono is true.
                        if (DateTime.TryParseExact(_xPodmiot.Element(_ns + "DataZaplaty")?.Value ?? "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataZaplaty))
                            {
                            Dokument.DataZaplaty = dataZaplaty;
                            }
                        }
                    foreach (var tPlatnosc in _xPodmiot.Elements(_ns + "TerminPlatnosci"))
                        {
                        // Keeps a due date only when there is a single one: if the first term
                        // parses, a second term clears it and stops, so terms A and B give null;
                        // if the first does not parse, the next parsable one is kept.
                        if (Dokument.TerminPlatnosci != null)
                            {
                            Dokument.TerminPlatnosci = null;
                            break;
                            }
                        var terminPlatnosci = DateTime.Today;
                        if (DateTime.TryParseExact(tPlatnosc.Element(_ns + "Termin")?.Value ?? "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out terminPlatnosci))
                            {
                            Dokument.TerminPlatnosci = terminPlatnosci;
                            }
                        }

                    var platnoscFormaPlatnosci = _xPodmiot.Element(_ns + "FormaPlatnosci")?.Value ?? "";
                    if (!String.IsNullOrEmpty(platnoscFormaPlatnosci))
                        {
                        var formaPlatnosciKod = "";
                        // Maps the numeric payment form from the file to a dictionary code; codes
                        // outside 1 to 7 leave formaPlatnosciKod empty and FormaPlatnosciId null.
                        switch (platnoscFormaPlatnosci)
                            {
                            case "1": { formaPlatnosciKod = "GOTOWKA"; break; }
                            case "2": { formaPlatnosciKod = "KARTA"; break; }
                            case "3": { formaPlatnosciKod = "BON"; break; }
                            case "4": { formaPlatnosciKod = "CZEK"; break; }
                            case "5": { formaPlatnosciKod = "KREDYT"; break; }
                            case "6": { formaPlatnosciKod = "PRZELEW"; break; }
                            case "7": { formaPlatnosciKod = "P_MOBILNA"; break; }
                            }
                        if (!String.IsNullOrEmpty(formaPlatnosciKod))
                            {
                            var formyPlatnosciSlownik = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("FORMY_PLATNOSCI");
                            Dokument.FormaPlatnosciId = formyPlatnosciSlownik.Where(w => w.Kod == formaPlatnosciKod).Select(s => s.Id).SingleOrDefault();
                            }
                        }
                    }

                Dokument.Wystawil = "";

                Dokument.Odebral = "";

                Dokument.Uwagi = "";
                // Only DodatkowyOpis entries whose key is "UWAGI" in any letter case are
                // collected; each is prefixed with a new line, and the Trim below removes the
                // leading one, so values "a" and "b" become "a", a new line, "b".
                foreach (var xUwagi in _xFa.Elements(_ns + "DodatkowyOpis"))
                    {
                    string klucz = xUwagi.Element(_ns + "Klucz")?.Value ?? "";
                    string wartosc = xUwagi.Element(_ns + "Wartosc")?.Value ?? "";
                    if (klucz.ToUpper() == "UWAGI")
                        {
                        Dokument.Uwagi += Environment.NewLine + wartosc;
                        }
                    }
                Dokument.Uwagi = Dokument.Uwagi.Trim();

                // The unit and VAT rate dictionaries are fetched once here and reused for every
                // row in the loop below.
                var jm = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY");
                var sv = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT");

                //Pozycje faktury
                bool czyLiczonyOdBrutto = false;
                czyLiczonyOdBrutto = _xFa.Elements(_ns + "FaWiersz").Where(w => w.Element(_ns + "StanPrzed")?.Value == "1").Count() > 0;
                czyLiczonyOdBrutto = false;
                // Pozycje is always rebuilt from the file; PozycjeKorygowane is cleared for a
                // correction when positions are not matched by row number.
                Dokument.Pozycje.Clear();
                if (czyKorekta == "KOR" && !czyLiczonyOdBrutto)
                    {
                    Dokument.PozycjeKorygowane.Clear();
                    }

                foreach (XElement xFAWiersz in _xFa.Elements(_ns + "FaWiersz"))
                    {
                    // NrWierszaFa is 1-based and is used only to locate an existing position when
                    // czyLiczonyOdBrutto is set.
                    var nrWierszaFa = Int32.Parse(xFAWiersz.Element(_ns + "NrWierszaFa")?.Value);

                    // The flag is never reset inside the loop, so rows from the first one carrying
                    // P_11A onward are calculated from gross prices and earlier rows from net
                    // prices.
                    if (xFAWiersz.Element(_ns + "P_11A") != null)
                        {
                        czyFakturaRozliczeniowa = true;
                        }

                    // A row without P_12 is looked up as "BRAK"; if no rate matches, stawka is
                    // null and the position gets no rate and a StawkaVat of 0.
                    var stawka = sv.Where(w => w.Kod.ToUpper() == (xFAWiersz.Element(_ns + "P_12")?.Value ?? "BRAK").ToUpper()).SingleOrDefault();

                    // StanPrzed = "1" marks a row that describes the state before correction.
                    var czyPozycjaKorygowana = (xFAWiersz.Element(_ns + "StanPrzed")?.Value ?? "") == "1";
                    var czyPozycjaIstnieje = false;
                    if (czyLiczonyOdBrutto)
                        {
                        //jeśli czyLiczonyOdBrutto, indeksy "która to z kolei pozycja" stosujemy pozycjeKorygowane jeśli pozycja_korygowana, pozycje jeśli !pozycja_korygowana
                        czyPozycjaIstnieje = nrWierszaFa <= (czyPozycjaKorygowana ? Dokument.PozycjeKorygowane.Count : Dokument.Pozycje.Count);
                        }

                    DokumentPozycja dokPozycja = null;
                    if (czyLiczonyOdBrutto)
                        {
                        //jeśli czyLiczonyOdBrutto i istnieje prefabrykat, to prefabrykat jeśli czyPozycjaKorygowana to z PozycjeKorygowane jeśli !czyPozycjaKorygowana to Pozycje, jeśli nie istnieje prefabrykat, to nowa pozycja lub jeśli !czyLiczonyOdBrutto to nowa pozycja
                        dokPozycja = czyPozycjaKorygowana ? Dokument.PozycjeKorygowane.ElementAtOrDefault(nrWierszaFa - 1) : Dokument.Pozycje.ElementAtOrDefault(nrWierszaFa - 1);
                        if (dokPozycja == null)
                            {
                            dokPozycja = new DokumentPozycja();
                            }
                        }
                    else
                        {
                        dokPozycja = new DokumentPozycja();
                        }

                    // Id -1 marks the position as not yet stored.
                    dokPozycja.Id = -1;
                    dokPozycja.Nazwa = xFAWiersz.Element(_ns + "P_7")?.Value ?? "???";
                    dokPozycja.PKWIU = xFAWiersz.Element(_ns + "PKWIU")?.Value ?? "";
                    // Numbers are parsed with the invariant culture, so the file's dot decimal
                    // separator works under any system culture; a missing quantity or price reads
                    // as 0.00.
                    dokPozycja.Ilosc = decimal.Parse(xFAWiersz.Element(_ns + "P_8B")?.Value ?? "0.00", CultureInfo.InvariantCulture);
                    if (czyKorekta == "KOR" && !czyLiczonyOdBrutto && czyPozycjaKorygowana)
                        {
                        // Before-correction rows get a negative quantity, so 5 becomes -5 and -5
                        // stays -5; both before and after rows go into Pozycje, so before 5 and
                        // after 3 give positions -5 and +3, a net change of -2.
                        dokPozycja.Ilosc = (-1) * Math.Abs(dokPozycja.Ilosc);
                        }
                    // Units match by code regardless of case and with trailing dots removed, so
                    // "szt." matches "SZT".
                    dokPozycja.JednostkaMiaryId = jm.Where(w => w.Kod.ToUpper() == (xFAWiersz.Element(_ns + "P_8A")?.Value ?? "").ToUpper().TrimEnd(new char[] { '.' })).Select(s => s.Id).SingleOrDefault();
                    dokPozycja.StawkaVatId = stawka?.Id;
                    dokPozycja.StawkaVatKod = stawka?.Kod;
                    dokPozycja.StawkaVatWartosc = stawka?.Wartosc;
                    dokPozycja.StawkaVat = stawka != null ? DokumentPozycja.GetStawkaVatValue(stawka.Id, stawka.Wartosc) : 0.0m;
                    dokPozycja.CenaNetto = decimal.Parse(xFAWiersz.Element(_ns + "P_9A")?.Value ?? "0.00", CultureInfo.InvariantCulture);
                    dokPozycja.CenaBrutto = decimal.Parse(xFAWiersz.Element(_ns + "P_9B")?.Value ?? "0.00", CultureInfo.InvariantCulture);
                    // Values are zeroed before the calculation method fills them from the prices
                    // and the VAT rate.
                    dokPozycja.WartoscNetto = Decimal.Zero;
                    dokPozycja.WartoscBrutto = Decimal.Zero;
                    // Gross-based calculation applies once the invoice has been marked as settled
                    // by gross prices (P_11A seen); otherwise values are calculated from the net
                    // price.
                    if (czyFakturaRozliczeniowa)
                        {
                        dokPozycja.CalcVatOdCenyBrutto();
                        }
                    else
                        {
                        dokPozycja.CalcVatOdCenyNetto();
                        }

                    //jeśli !czyPozycjaIstnieje to dodaj do Dokument.Pozycje
                    if (!czyPozycjaIstnieje)
                        {
                        //jeśli !czyPozycjaKorygowana lub (czyPozycjaKorygowana i czy !czyLiczonyOdBrutto) to wpisujemy do mastera
                        if (!czyPozycjaKorygowana || !czyLiczonyOdBrutto)
                            {
                            Dokument.Pozycje.Add(dokPozycja);
                            }
                        else
                            {
                            if (dokPozycja.DokumentPozycjaKorygowanaId == null)
                                {
                                dokPozycja.DokumentPozycjaKorygowanaId = -1;
                                }
                            Dokument.PozycjeKorygowane.Add(dokPozycja);
                            }
                        }
                    }
                // The document is gross-based when any row carried P_11A.
                Dokument.LiczOdCenBrutto = czyFakturaRozliczeniowa;

                string nrDokumentu = _xFa.Element(_ns + "P_2").Value ?? "";
                //NumerWewnętrzny.Numer zgodnie z metodą pobierania numeracji
                //NumerWewnętrzny.Prefix zależy od rejestru
                //NumerWewnętrzny.Suffix zależy od rejestru
                dorvaRelRepository.Instance.Dokumenty.GetSetDokumentNumerWewnetrznyFormat(Dokument);
                dorvaRelRepository.Instance.Dokumenty.GetDokumentNumerWewnetrznyAutoNumer(Dokument, false);
                try
                    {
                    // For a purchase the file's number is only the external number, and the
                    // internal number stays as generated above.
                    if (Dokument.TypDokumentuKod == "FVZ" || Dokument.TypDokumentuKod == "FVZK")
                        {
                        Dokument.NumerZewnetrzny = nrDokumentu;
                        }
                    else if (Dokument.TypDokumentuKod == "FVS" || Dokument.TypDokumentuKod == "FVSK")
                        {
                        // The configured prefix and suffix keep their lengths but take the
                        // characters of the file's number: with prefix length 3, suffix length 4
                        // and number "FS/123/XYZ" the prefix is "FS/", the suffix "/XYZ" and the
                        // middle "123".
                        if (nrDokumentu.Length >= Dokument.NumerWewnetrznyPrefix.Length)
                            {
                            Dokument.NumerWewnetrznyPrefix = nrDokumentu.Substring(0, Dokument.NumerWewnetrznyPrefix.Length);
                            }
                        if (nrDokumentu.Length >= Dokument.NumerWewnetrznySuffix.Length)
                            {
                            Dokument.NumerWewnetrznySuffix = nrDokumentu.Substring(nrDokumentu.Length - Dokument.NumerWewnetrznySuffix.Length);
                            }
                        // When prefix and suffix together cover the whole number, the middle part
                        // is left empty.
                        if ((nrDokumentu.Length - Dokument.NumerWewnetrznyPrefix.Length - Dokument.NumerWewnetrznySuffix.Length) > 0)
                            {
                            Dokument.NumerWewnetrznyNumer = nrDokumentu.Substring(Dokument.NumerWewnetrznyPrefix.Length, nrDokumentu.Length - Dokument.NumerWewnetrznyPrefix.Length - Dokument.NumerWewnetrznySuffix.Length);
                            }
                        else
                            {
                            Dokument.NumerWewnetrznyNumer = "";
                            }
                        Dokument.NumerZewnetrzny = nrDokumentu;
                        }
                    }
                catch (Exception ex)
                    {
                    // Adds the file's invoice number to the message, and the outer catch wraps
                    // this exception again.
                    throw new Exception("Wystąpił błąd przy ustalaniu numeracji dokumentu do importu: '" + ex.Message + "'.\r\nNumer faktury: " + nrDokumentu);
                    }

                //W przypadku, gdy KOREKTA:
                if (czyKorekta == "KOR")
                    {
                    //Ustalenie adnotacji z korekty zgodnie z informacjami z pliku:
                    wartoscTxt = _xFa.Element(_ns + "PrzyczynaKorekty")?.Value;
                    if (!String.IsNullOrEmpty(wartoscTxt))
                        {
                        Dokument.PrzyczynaKorekty = wartoscTxt.Trim();
                        }

                    // CanImport rejects more than one DaneFaKorygowanej; if it was not called,
                    // several entries make SingleOrDefault throw here.
                    var daneFaKorygowanej = _xFa.Elements(_ns + "DaneFaKorygowanej").SingleOrDefault();
                    if (daneFaKorygowanej != null)
                        {
                        wartoscTxt = daneFaKorygowanej.Element(_ns + "DataWystFaKorygowanej")?.Value;
                        if (!String.IsNullOrEmpty(wartoscTxt))
                            {
                            // Each corrected-invoice field is set only when present, so a missing
                            // element keeps any value already on Dokument.
                            Dokument.DokumentKorygowanyDataWystawienia = DateTime.ParseExact(wartoscTxt, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                            }

                        wartoscTxt = daneFaKorygowanej.Element(_ns + "NrFaKorygowanej")?.Value;
                        if (!String.IsNullOrEmpty(wartoscTxt))
                            {
                            Dokument.DokumentKorygowanyNumer = wartoscTxt.Trim();
                            }

                        wartoscTxt = daneFaKorygowanej.Element(_ns + "NrKSeFFaKorygowanej")?.Value;
                        if (!String.IsNullOrEmpty(wartoscTxt))
                            {
                            Dokument.DokumentKorygowanyNumerKSeF = wartoscTxt.Trim();
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                // Every failure in the import, including this method's own exceptions, is rethrown
                // as one exception carrying the original message and the whole XML.
                throw new Exception($"Wystąpił problem z importem e-Faktury struktura FA (3): {ex.Message}.\r\nDane:\r\n{_xDoc.ToString()}");
                }
            }
        }
    }
