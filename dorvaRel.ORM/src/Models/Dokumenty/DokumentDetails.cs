/*
 * Holds one document's full editable state (header, counterparty, payment, correction reference,
 * KSeF fields, and its item, corrected-item and attribute lists) and derives figures from it. The
 * constructor seeds defaults the other members depend on: Id -1 marks the document as new, and the
 * three lists start empty so the LINQ calls below can run. GetPodsumowanieStawekVAT groups the
 * items by VAT rate and subtracts corrected items. CorrectSetup and CloneSetup turn a loaded
 * document into a new one to be inserted. The remaining methods classify the document by
 * TypDokumentuKod to choose between gross and net amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace dorvaRel.ORM.Models.Dokumenty
{
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Ogolne;
    using dorvaRel.ORM.Models.Ustawienia;
    public class DokumentDetails
    {
        /// <summary>
        /// Id -1 is the new-document marker read by IsNew, and KontrahentRola "N" is the value
        /// IsDokumentSprzedazy checks for "NW" documents.
        /// </summary>
        public DokumentDetails()
        {
            Id = -1;
            WalutaSymbol = "PLN";
            KontrahentRola = "N";
            DaneFirmy = new DaneFirmy();
            KontrahentAdres = new Adres();
            Pozycje = new List<DokumentPozycja>();
            PozycjeKorygowane = new List<DokumentPozycja>();
            Atrybuty = new List<AtrybutEncji>();
        }

        public int Id { get; set; }
        public int TypDokumentuId { get; set; }
        public string TypDokumentuKod { get; set; }
        public string TytulDokumentu { get; set; }
        public string NumerWewnetrznyPrefix { get; set; }
        public string NumerWewnetrznyNumer { get; set; }
        public string NumerWewnetrznySuffix { get; set; }
        public string NumerWewnetrzny { get; set; }
        public string NumerZewnetrzny { get; set; }
        public string NumerKSeF { get; set; }
        public DateTime? DataOperacjiGospodarczej { get; set; }
        public DateTime? DataWystawieniaDokumentu { get; set; }
        public string MiejsceWystawieniaDokumentu { get; set; }
        public int? KontrahentId { get; set; }
        public string KontrahentNazwa { get; set; }
        public string KontrahentImie { get; set; }
        public string KontrahentNazwisko { get; set; }
        public string KontrahentNip { get; set; }
        public string KontrahentNipEU { get; set; }
        public string KontrahentNipTyp { get; set; }
        public int? KontrahentAdresId { get; set; }
        public string Odebral { get; set; }
        public string Wystawil { get; set; }
        public int? RodzajOperacjiGospodarczejId { get; set; }
        public SlownikKodWartosc RodzajOperacjiGospodarczej { get; set; }
        public string Uwagi { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public bool? LiczOdCenBrutto { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public bool Zaplacono { get; set; }
        public decimal? ZaplaconoKwota { get; set; }
        public int? FormaPlatnosciId { get; set; }
        public SlownikKodWartosc FormaPlatnosci { get; set; }
        public string AdnotacjaPrawna { get; set; }
        public string KontrahentRola { get; set; }
        public int? OznaczenieFakturyId { get; set; }
        public Adres KontrahentAdres { get; set; }
        public int? DokumentKorygowanyId { get; set; }
        public string PrzyczynaKorekty { get; set; }
        public string DokumentKorygowanyNumer { get; set; }
        public string DokumentKorygowanyNumerKSeF { get; set; }
        public DateTime? DokumentKorygowanyDataWystawienia { get; set; }
        public int? DokumentPowiazanyId { get; set; }
        public bool SkutekMagazynowy { get; set; }
        public bool? NiePodlegaKsiegowaniu { get; set; }
        public bool? NieOdliczajVAT { get; set; }
        public int? KsiegujNaPozycji { get; set; }
        public bool MetodaKasowa { get; set; }
        public bool MPP { get; set; }
        public DateTime? DataZaplaty { get; set; }
        public bool OdwrotneObciazenie { get; set; }
        public bool Samofakturowanie { get; set; }
        public string ProceduraMarzy { get; set; }
        public bool ZwolnienieVAT { get; set; }
        public int? DaneFirmyId { get; set; }
        public DaneFirmy DaneFirmy { get; set; }
        public string WalutaSymbol { get; set; }
        public string ObrazXMLKSeF { get; set; }
        public string StatusKSeF { get; set; }
        public string NumerRefSesjiKSeF { get; set; }
        public string HashObrazuXMLKSeF { get; set; }
        public string NumerRefDokKSeF { get; set; }
        public string SrodowiskoKSeF { get; set; }
        public string HashBlednegoObrazuXMLKSeF { get; set; }
        public bool? TrybOfflineKSeF { get; set; }
        public bool ImportKSeF { get; set; }

        /// <summary>
        /// The three lists are hidden from designer serialization; CorrectSetup replaces
        /// PozycjeKorygowane with a new list rather than adding to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DokumentPozycja> Pozycje { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DokumentPozycja> PozycjeKorygowane { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AtrybutEncji> Atrybuty { get; set; }

        /// <summary>
        /// Returns the current local time with its UTC offset in round-trip "o" format, computed
        /// anew on each read; the setter discards any assigned value.
        /// </summary>
        public string DataWytworzenia
        {
            get { return new DateTimeOffset(DateTime.Now).ToString("o"); }
            set { }
        }

        /// <summary>
        /// The VAT summary outside register-import mode, recomputed on every read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<StawkaVATSuma> PodsumowanieVAT
        {
            get { return GetPodsumowanieStawekVAT(false); }
        }

        /// <summary>
        /// Combines items and corrected items, groups them by VAT rate and returns one total row
        /// per group, ordered by descending StawkaVatWartosc.
        /// </summary>
        public List<StawkaVATSuma> GetPodsumowanieStawekVAT(bool importDoRejestruVAT)
        {
            // Union drops any item equal to one already taken under DokumentPozycja's equality. An
            // item with CenaNabycia above zero goes to one shared group with id -1 and code
            // "MARZA" whatever its own rate, and an item without a rate id is keyed with -1.
            return
                Pozycje
                .Union(PozycjeKorygowane)
                .GroupBy(dp => new
                {
                    StawkaVatId = dp.CenaNabycia > 0m ? -1 : dp.StawkaVatId ?? -1,
                    StawkaVatKod = dp.CenaNabycia > 0m ? "MARZA" : dp.StawkaVatKod,
                    StawkaVatWartosc = dp.CenaNabycia > 0m ? DokumentPozycja.GetStawkaVatNazwa("MARZA", "Marża") : dp.StawkaVatWartosc
                })
                .Select(dpGrouped => new
                {
                    dpGrouped,
                    doRejestruVAT = importDoRejestruVAT
                })
                .OrderByDescending(a => a.dpGrouped.Key.StawkaVatWartosc)
                .Select(a => {
                    var stawkaVatSuma = new StawkaVATSuma()
                    {
                        StawkaVatId = a.dpGrouped.Key.StawkaVatId,
                        StawkaVatKod = a.dpGrouped.Key.StawkaVatKod,
                        StawkaVatNazwa = DokumentPozycja.GetStawkaVatNazwa(a.dpGrouped.Key.StawkaVatKod, a.dpGrouped.Key.StawkaVatWartosc)
                    };


                    // The six listed codes get a rate of 0 without consulting GetStawkaVatValue;
                    // any other code uses that lookup and falls back to 0 when it yields null.
                    stawkaVatSuma.StawkaVat =
                        a.dpGrouped.Key.StawkaVatKod == "0-WDT"
                        || a.dpGrouped.Key.StawkaVatKod == "0-EXP"
                        || a.dpGrouped.Key.StawkaVatKod == "ZW"
                        || a.dpGrouped.Key.StawkaVatKod == "NP"
                        || a.dpGrouped.Key.StawkaVatKod == "NP-UE"
                        || a.dpGrouped.Key.StawkaVatKod == "OO"
                            ? 0.0m
                            : DokumentPozycja.GetStawkaVatValue(a.dpGrouped.Key.StawkaVatId, a.dpGrouped.Key.StawkaVatWartosc) ?? 0.0m;
                    // Items carrying DokumentPozycjaKorygowanaId are summed negated, so a group
                    // with a regular line of net 100 and a corrected line of net 80 totals 20. In
                    // import mode the net comes from WartoscNettoDlaVAT with LiczOdCenBrutto, null
                    // treated as false; otherwise "MARZA" groups report gross as net.
                    stawkaVatSuma.WartoscNetto = a.dpGrouped.Sum(s => s.DokumentPozycjaKorygowanaId.HasValue
                                                    ? -1 * (a.doRejestruVAT
                                                                ? s.WartoscNettoDlaVAT(LiczOdCenBrutto ?? false)
                                                                : (a.dpGrouped.Key.StawkaVatKod == "MARZA"
                                                                    ? s.WartoscBrutto
                                                                    : s.WartoscNetto))
                                                    : (a.doRejestruVAT
                                                            ? s.WartoscNettoDlaVAT(LiczOdCenBrutto ?? false)
                                                            : (a.dpGrouped.Key.StawkaVatKod == "MARZA"
                                                                ? s.WartoscBrutto
                                                                : s.WartoscNetto)));
                    // Same sign rule; outside import mode a "MARZA" group contributes 0 VAT, while
                    // in import mode every group sums each item's WartoscVat.
                    stawkaVatSuma.WartoscVat = a.dpGrouped.Sum(s => s.DokumentPozycjaKorygowanaId.HasValue
                                                    ? -1 * (a.doRejestruVAT
                                                                ? s.WartoscVat
                                                                : (a.dpGrouped.Key.StawkaVatKod == "MARZA" ? 0 : s.WartoscVat))
                                                    : (a.doRejestruVAT
                                                            ? s.WartoscVat
                                                            : (a.dpGrouped.Key.StawkaVatKod == "MARZA" ? 0 : s.WartoscVat)));
                    // Gross follows the same sign rule and in import mode comes from
                    // WartoscBruttoDlaVAT; no group is handled specially here.
                    stawkaVatSuma.WartoscBrutto = a.dpGrouped.Sum(s => s.DokumentPozycjaKorygowanaId.HasValue
                                                    ? -1 * (a.doRejestruVAT
                                                                ? s.WartoscBruttoDlaVAT(LiczOdCenBrutto ?? false)
                                                                : s.WartoscBrutto)
                                                    : (a.doRejestruVAT
                                                            ? s.WartoscBruttoDlaVAT(LiczOdCenBrutto ?? false)
                                                            : s.WartoscBrutto));

                    return stawkaVatSuma;
                })

                .ToList();
        }

        /// <summary>
        /// Pole to określa czy dokoment jest nowy
        /// </summary>
        public bool IsNew { get { return Id == -1; } }

        /// <summary>
        /// Ustawia pole dokumentu tak aby uchronić przed aktualizacją dokumentu (dokument będzie nowy i trzeba go będzie wstawić do bazy nowym id)
        /// </summary>
        public void SetNew()
        {
            Id = -1;
        }

        /// <summary>
        /// Ustawia dokument na korektę dokumentu w parametrze
        /// </summary>
        public void CorrectSetup(int dokKorygowanyId, DokumentList dokKorygowany)
        {
            // Turns the document into an unsaved correction: SetNew makes it insert as a new row,
            // the KSeF fields are cleared, and payment and stock effect restart at unpaid, 0 and
            // false.
            SetNew();
            NumerKSeF = null;
            NumerRefSesjiKSeF = null;
            StatusKSeF = null;
            ObrazXMLKSeF = null;
            HashObrazuXMLKSeF = null;
            NumerRefDokKSeF = null;
            SrodowiskoKSeF = null;
            HashBlednegoObrazuXMLKSeF = null;
            TrybOfflineKSeF = null;
            ImportKSeF = false;
            SkutekMagazynowy = false;
            ZaplaconoKwota = (decimal?)0.0m;
            Zaplacono = false;
            // Koryguj runs on each item before the items are reset below, so it sees them as
            // loaded.
            PozycjeKorygowane = Pozycje.Select(s => s.Koryguj()).ToList();

            // Pozycje stays as the new document's items, reset so they are inserted rather than
            // updated.
            Pozycje.ForEach(e => e.SetNew());

            DokumentKorygowanyId = dokKorygowanyId;
            // With no DokumentList given, only DokumentKorygowanyId is set; the type code and the
            // three reference fields keep their current values.
            if (dokKorygowany != null)
            {
                // Only these four codes are mapped to a correction code; any other code, including
                // one already mapped, is left unchanged.
                if (dokKorygowany.TypDokumentuKod == "FVS")
                    TypDokumentuKod = "FVSK";
                else if (dokKorygowany.TypDokumentuKod == "FS")
                    TypDokumentuKod = "FSK";
                else if (dokKorygowany.TypDokumentuKod == "FVZ")
                    TypDokumentuKod = "FVZK";
                else if (dokKorygowany.TypDokumentuKod == "FZ")
                    TypDokumentuKod = "FZK";

                DokumentKorygowanyNumer = dokKorygowany.NumerWewnetrzny;
                DokumentKorygowanyNumerKSeF = dokKorygowany.NumerKSeF;
                DokumentKorygowanyDataWystawienia = dokKorygowany.DataWystawieniaDokumentu;
            }
        }

        /// <summary>
        /// Set only by CloneSetup here; nothing in this class clears it.
        /// </summary>
        public bool IsClone { get; set; }

        /// <summary>
        /// Ustawia dokument na kopię, nową
        /// </summary>
        public void CloneSetup()
        {
            // Unlike CorrectSetup, this keeps payment data, SkutekMagazynowy and PozycjeKorygowane
            // as they are, and also resets the attributes.
            IsClone = true;
            SetNew();
            // Dates move to today only when present, so a missing date stays null.
            if (DataWystawieniaDokumentu.HasValue)
            {
                DataWystawieniaDokumentu = DateTime.Today;
            }

            if (DataOperacjiGospodarczej.HasValue)
            {
                DataOperacjiGospodarczej = DateTime.Today;
            }

            NumerKSeF = null;
            NumerRefSesjiKSeF = null;
            StatusKSeF = null;
            ObrazXMLKSeF = null;
            HashObrazuXMLKSeF = null;
            NumerRefDokKSeF = null;
            SrodowiskoKSeF = null;
            HashBlednegoObrazuXMLKSeF = null;
            TrybOfflineKSeF = null;
            ImportKSeF = false;
            Atrybuty.ForEach(e => e.SetNew());
            Pozycje.ForEach(e => e.SetNew());
        }
        /// <summary>
        /// Sumuje wartosc brutto pozycji tworząc kwote zapłaconą dla rozliczonego dokumentu
        /// </summary>
        public decimal CalculateZaplaconoKwota()
        {
            // Gross of the items minus gross of the corrected items: 123 and 100 give 23. The
            // result is stored in ZaplaconoKwota and returned, so the ?? fallback never applies.
            ZaplaconoKwota =
                Pozycje.Sum(s => s.WartoscBrutto) + PozycjeKorygowane.Sum(s => -1 * s.WartoscBrutto);
            return ZaplaconoKwota ?? 0.0m;
        }


        /// <summary>
        /// True for the five listed type codes, false for any other code or null.
        /// </summary>
        public bool CzyDokumentBezVATCzyRachunek()
        {
            switch (TypDokumentuKod)
            {
                case "FS":
                case "FSK":
                case "FZ":
                case "FZK":
                case "PRO": return true;

                default: return false;
            }


        }
        /// <summary>
        /// An explicit LiczOdCenBrutto always wins; only when it is null do a non-empty
        /// ProceduraMarzy or a code accepted by CzyDokumentBezVATCzyRachunek make the result true,
        /// and otherwise it is false.
        /// </summary>
        public bool CzyDokumentLiczonyOdBrutto()
        {
            if (LiczOdCenBrutto == null && !String.IsNullOrEmpty(ProceduraMarzy))
                return true;

            if (LiczOdCenBrutto == null && CzyDokumentBezVATCzyRachunek())
                return true;

            return LiczOdCenBrutto ?? false;

        }
        /// <summary>
        /// Seven codes always count as sales, "NW" counts only with KontrahentRola "N" (the
        /// constructor's default), and every other code, null included, does not.
        /// </summary>
        public bool IsDokumentSprzedazy()
        {
            if (TypDokumentuKod == "FVS" || TypDokumentuKod == "FVSK" || TypDokumentuKod == "FS" || TypDokumentuKod == "FSK" || TypDokumentuKod == "PVS" || TypDokumentuKod == "PROV" || TypDokumentuKod == "PRO")
                return true;

            if (TypDokumentuKod == "NW" && KontrahentRola == "N")
                return true;

            return false;
        }

        /// <summary>
        /// Only one output receives the amount and the other stays 0: a VAT payer books
        /// WartoscNetto, anyone else WartoscBrutto, into przychod for a sales document and rozchod
        /// otherwise. A purchase with net 100 and gross 123 for a non-VAT payer gives przychod 0,
        /// rozchod 123.
        /// </summary>
        public void GetKwotaZapisuKsiegowego(bool czyPodatnikVAT, out decimal przychod, out decimal rozchod)
        {
            przychod = 0.0m;
            rozchod = 0.0m;

            if (czyPodatnikVAT)
            {
                if (this.IsDokumentSprzedazy())
                {
                    przychod = this.WartoscNetto;
                }
                else
                {
                    rozchod = this.WartoscNetto;
                }
            }
            else
            {
                if (this.IsDokumentSprzedazy())
                {
                    przychod = this.WartoscBrutto;
                }
                else
                {
                    rozchod = this.WartoscBrutto;
                }
            }
        }
    }
}
