/*
 * Builds a sales document from a short text in which "$" separates the counterparty, the items and
 * the remarks. IsMatch tests a text against the expected form before ImportDokumentFromClipboard
 * splits it. The counterparty part is looked up by NIP or by name. Each "quantity x symbol" item
 * becomes a position priced from the default price list. Remarks are copied as they are, and
 * settings inherited from DokumentImport are applied at the end.
 */
using dorvaRel.ORM.Repositories;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace dorvaRel.ORM.Imports
    {
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Cennik;
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Kontrahenci;
    public class DokumentImportSzybkaFaktura : DokumentImport
        {
        /// <summary>
        /// Nine digits, "$$", one or more quantity-x-symbol groups and a closing "$", for example
        /// "123456789$$2xABC$"; the pattern is not anchored, so it may match anywhere inside a
        /// longer text.
        /// </summary>
        private const string PATTERN = @"[0-9]{9}\$\$((?<ilosc>[0-9\.]+)(x|X)(?<symbol>\S+))+\$";

        public DokumentImportSzybkaFaktura(DokumentDetails d, int typDokumentuId, string typDokumentuKod) : base(d, typDokumentuId, typDokumentuKod)
            {
            //zaimportowany dokument jest zawsze dokumentem sprzedażowym
            Dokument.KontrahentRola = "N";
            }

        /// <summary>
        ///  A check that a text is matching the SzybkaFaktura text patern.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsMatch(string text)
            {
            var m = Regex.Match(text, PATTERN);
            return m.Success;
            }


        public void ImportDokumentFromClipboard(string data)
            {
            // The text is split on every "$", so "123456789$$2xA,3xB$note" gives the counterparty,
            // an empty part, the items and the remarks; the empty second part is never read, and
            // parts after the fourth are ignored.
            string[] ss = data.Split(new string[] { "$" }, StringSplitOptions.None);
            if (ss.Length > 0)
                {
                SetKontrahent(ss[0]); //$
                }

            if (ss.Length > 2)
                {
                SetAsortyment(ss[2]); //$
                }

            if (ss.Length > 3)
                {
                SetUwagi(ss[3]); //$
                }

            // These are applied after parsing even when some parts were missing.
            Dokument.MetodaKasowa = MetodaKasowa;
            Dokument.OznaczenieFakturyId = OznaczenieDomyslneId;
            }

        /// <summary>
        /// Ustala kontrahenta i jego dane adresowe na podstawie tekstu (po Nipie lub po nazwie)
        /// </summary>
        /// <param name="text"></param>
        private void SetKontrahent(string text)
            {
            //pusta lnia - odpuszczamy
            text = text.Trim();
            if (!String.IsNullOrEmpty(text))
                {
                // The first run of ten digits found in the text is used as the NIP; without one,
                // the whole text with spaces and dashes removed is used instead.
                string nip = text.Replace(" ", "").Replace("-", "");
                Match m = Regex.Match(text, @"(?<nip>[0-9]{10})");
                if (m.Success)
                    {
                    nip = m.Groups["nip"].Value;
                    }
                var kontr = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentListByParams(
                    false, null,
                    false, null,
                    true, nip,
                    false, null,
                    false, null,
                    false, null,
                    false, null,
                    null);
                if (kontr.Count == 0)
                    {
                    // When no counterparty has that NIP, the search is repeated by name (the
                    // second parameter pair) with the trimmed text.
                    kontr = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentListByParams(
                        false, null,
                        true, text,
                        false, null,
                        false, null,
                        false, null,
                        false, null,
                        false, null,
                        null);
                    }
                // Counterparty data is filled only for exactly one match; no match or several
                // matches leave the document without a counterparty.
                if (kontr.Count == 1)
                    {
                    KontrahentList k = kontr[0];
                    Dokument.KontrahentId = k.Id;
                    Dokument.KontrahentNazwa = k.Nazwa;
                    Dokument.KontrahentImie = k.Imie;
                    Dokument.KontrahentNazwisko = k.Nazwisko;
                    Dokument.KontrahentNipEU = k.NipEU;
                    Dokument.KontrahentNip = k.Nip;
                    // A fresh address object is created before the repository fills in the
                    // counterparty's main address on the document.
                    Dokument.KontrahentAdres = new Adres();
                    dorvaRelRepository.Instance.Dokumenty.GetSetKontrahentAdresGlowny(Dokument, k.Id);
                    }
                }
            }

        private void SetAsortyment(string text)
            {
            text = text.Trim();
            if (!String.IsNullOrEmpty(text))
                {
                // Items are separated by commas; the position list is cleared only when the item
                // text is not empty, so an empty part keeps existing positions.
                var czesci = text.Split(new string[] { "," }, StringSplitOptions.None);
                Dokument.Pozycje.Clear();
                foreach (var czesc in czesci)
                    {
                    // A part that does not match "quantity x symbol" is skipped, as is a part
                    // whose symbol finds no assortment below.
                    var m = Regex.Match(czesc, @"(?<ilosc>[0-9\.]+)(x|X)(?<symbol>\S+)");
                    if (m.Success)
                        {
                        // The quantity pattern allows several dots, so a value such as "1.2.3"
                        // matches but is not a valid number; such a part is skipped.
                        decimal ilosc;
                        if (!decimal.TryParse(m.Groups["ilosc"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out ilosc))
                            {
                            continue;
                            }
                        string symbol = m.Groups["symbol"].Value;
                        //szuka asortymentu
                        var asortyment = dorvaRelRepository.Instance.Asortyment.GetAsortymentBySymbol(symbol);
                        if (asortyment != null)
                            {
                            var stawkaVat = dorvaRelRepository.Instance.Asortyment.GetAsortymentStawkaVatEntityForDokument(asortyment, Dokument.TypDokumentuKod);
                            // The price comes from the default price list, or from list -1 when
                            // none is set.
                            AsortymentCena cena = dorvaRelRepository.Instance.Cenniki.GetAsortymentCena(asortyment.Id, CennikDomyslnyId ?? -1);
                            DokumentPozycja poz = new DokumentPozycja()
                                {
                                Id = -1,
                                AsortymentId = asortyment.Id,
                                Nazwa = asortyment.Nazwa,
                                PKWIU = asortyment.PKWiU,
                                Ilosc = ilosc,
                                JednostkaMiaryId = asortyment.JednostkaMiaryId,
                                StawkaVatId = stawkaVat.Id,
                                StawkaVatKod = stawkaVat.Kod,
                                StawkaVatWartosc = stawkaVat.Wartosc,
                                StawkaVat = DokumentPozycja.GetStawkaVatValue(stawkaVat.Id, stawkaVat.Wartosc),
                                CenaNabycia = 0,
                                CenaNetto = cena.CenaNetto,
                                CenaBrutto = cena.CenaBrutto,
                                WartoscNetto = 0,
                                WartoscBrutto = 0,
                                MagazynZrodlowyId = !asortyment.Niemagazynowany ? (int?)MagazynDomyslnyId : null,
                                };

                            // The document decides whether VAT is calculated from the gross or the
                            // net price, so every position is calculated the same way.
                            if (Dokument.CzyDokumentLiczonyOdBrutto())
                                {
                                poz.CalcVatOdCenyBrutto();
                                }
                            else
                                {
                                poz.CalcVatOdCenyNetto();
                                }
                            Dokument.Pozycje.Add(poz);
                            }
                        }
                    }
                }
            }

        private void SetUwagi(string text)
            {
            text = text.Trim();
            // The whole trimmed remainder replaces any earlier remarks.
            Dokument.Uwagi = text;
            }
        }
    }
