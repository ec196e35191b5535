/*
 * Builds correction report objects from a DokumentDetails plus company data. ReportFakturaFSK and
 * ReportFakturaFVSK each have a CreateFromDocumentDetails that copies document fields across and
 * combines the EU prefix and number for both NIP values. It also turns dictionary ids into display
 * text using the inherited _slownik lists. The FVSK variant also fills VATSummary and the two KSeF
 * link fields through the inherited static helpers; the FSK variant leaves those unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    public class ReportFakturaFSK : ReportFakturaKorygujaca
    {
        /// <summary>
        /// This is an instance method. The id lookups run against this object's dictionary lists,
        /// while the result is a separate instance whose constructor loads its own lists for later
        /// use, such as ProceduraMarzyOpis. The caller's object is not changed, and duplikat only
        /// sets the Duplikat flag.
        /// </summary>
        public ReportFakturaFSK CreateFromDocumentDetails(DokumentDetails dok, DaneFirmy daneFirmy, bool duplikat = false)
        {
            // NIP fields join prefix and number: "PL" + "123" gives "PL123", and a null prefix
            // adds nothing. MojaFirmaAdres uses the formatted FirmaAdres when present, else
            // DaneAdresowe or "". OznaczenieFaktury and FormaPlatnosci are "" for a null id, and
            // Single throws if the id is missing from its list. PSPLink is the Wartosc of the
            // attribute typed by the PSPLINK dictionary entry, or "" when none matches, so
            // dok.Atrybuty must be non-null. ZaplaconoKwota defaults to 0.
            ReportFakturaFSK r = new ReportFakturaFSK
            {
                Duplikat = duplikat,
                TypDokumentuKod = dok.TypDokumentuKod,
                TytulDokumentu = dok.TytulDokumentu,
                NumerWewnetrzny = dok.NumerWewnetrzny,
                NumerZewnetrzny = dok.NumerZewnetrzny,
                DataOperacjiGospodarczej = dok.DataOperacjiGospodarczej,
                DataWystawieniaDokumentu = dok.DataWystawieniaDokumentu,
                MiejsceWystawieniaDokumentu = dok.MiejsceWystawieniaDokumentu,
                FakturaKorygowanaNumer = dok.DokumentKorygowanyNumer,
                KontrahentNazwa = dok.KontrahentNazwa,
                KontrahentImie = dok.KontrahentImie,
                KontrahentNazwisko = dok.KontrahentNazwisko,
                KontrahentNip = dok.KontrahentNipEU + dok.KontrahentNip,
                KontrahentNipTyp = dok.KontrahentNipTyp,
                KontrahentAdres = dok.KontrahentAdres,
                KontrahentId = dok.KontrahentId,
                KontrahentRola = dok.KontrahentRola,
                MojaFirmaNazwa = daneFirmy.NazwaFirmy,
                MojaFirmaNip = daneFirmy.NIPEU + daneFirmy.NIP,
                MojaFirmaAdres = daneFirmy.FirmaAdres == null ? daneFirmy.DaneAdresowe ?? "" : daneFirmy.FirmaAdres.ToDisplayFormatted(),
                MojaFirmaRachunekBankowy = daneFirmy.RachunekBankowy,
                Odebral = dok.Odebral,
                Wystawil = dok.Wystawil,
                MetodaKasowa = dok.MetodaKasowa,
                MPP = dok.MPP,
                OdwrotneObciazenie = dok.OdwrotneObciazenie,
                Samofakturowanie = dok.Samofakturowanie,
                ProceduraMarzy = dok.ProceduraMarzy,
                OznaczenieFaktury = dok.OznaczenieFakturyId != null ? _slownikOznaczenieFaktury.Where(w => w.Id == dok.OznaczenieFakturyId.Value).Select(s => s.Wartosc).Single() : "",
                ZwolnienieVAT = dok.ZwolnienieVAT,
                AdnotacjePrawne = dok.AdnotacjaPrawna,
                Uwagi = dok.Uwagi,
                WartoscNetto = dok.WartoscNetto,
                WartoscBrutto = dok.WartoscBrutto,
                LiczOdCenBrutto = dok.LiczOdCenBrutto,
                WalutaSymbol = dok.WalutaSymbol,
                PrzyczynaKorekty = dok.PrzyczynaKorekty,
                Pozycje = dok.Pozycje,
                PozycjeKorygowane = dok.PozycjeKorygowane,                
                Atrybuty = dok.Atrybuty,
                PSPLink = (dok.Atrybuty.Where(w => w.TypAtrybutuId == _slownikAtrybutyDokumentu.Where(w2 => w2.Kod.ToUpper() == "PSPLINK").Select(s => s.Id).SingleOrDefault()).Select(s => s.Wartosc)).SingleOrDefault() ?? "",
                ZaplaconoKwota = dok.ZaplaconoKwota ?? 0.0M,
                FormaPlatnosci = dok.FormaPlatnosciId != null ? _slownikFormaPlatnosci.Where(w => w.Id == dok.FormaPlatnosciId.Value).Select(s => s.Wartosc).Single() : "",
                TerminPlatnosci = dok.TerminPlatnosci,
                NumerKSeF = dok.NumerKSeF
            };

            return r;
        }
    }

    /// <summary>
    /// Correction report variant that also carries per-rate VAT totals and KSeF links.
    /// </summary>
    public class ReportFakturaFVSK : ReportFakturaKorygujaca
    {
        /// <summary>
        /// Uses the same mapping, lookup rules and exceptions as the FSK builder, plus VATSummary
        /// and the two link fields. Both field lists must be kept in step when a field is added.
        /// </summary>
        public ReportFakturaFVSK CreateFromDocumentDetails(DokumentDetails dok, DaneFirmy daneFirmy, bool duplikat = false)
        {
            // VATSummary comes from dok.GetPodsumowanieStawekVAT(false). The KOD1 and KOD2 link
            // fields get the verification and certificate links; each is "" when its hash, NIP,
            // date or NumerKSeF conditions fail. Both links read the NIP from dok.DaneFirmy, not
            // from the daneFirmy parameter.
            ReportFakturaFVSK r = new ReportFakturaFVSK
            {
                Duplikat = duplikat,
                TypDokumentuKod = dok.TypDokumentuKod,
                TytulDokumentu = dok.TytulDokumentu,
                NumerWewnetrzny = dok.NumerWewnetrzny,
                NumerZewnetrzny = dok.NumerZewnetrzny,
                DataOperacjiGospodarczej = dok.DataOperacjiGospodarczej,
                DataWystawieniaDokumentu = dok.DataWystawieniaDokumentu,
                MiejsceWystawieniaDokumentu = dok.MiejsceWystawieniaDokumentu,
                FakturaKorygowanaNumer = dok.DokumentKorygowanyNumer,
                KontrahentNazwa = dok.KontrahentNazwa,
                KontrahentImie = dok.KontrahentImie,
                KontrahentNazwisko = dok.KontrahentNazwisko,
                KontrahentNip = dok.KontrahentNipEU + dok.KontrahentNip,
                KontrahentNipTyp = dok.KontrahentNipTyp,
                KontrahentAdres = dok.KontrahentAdres,
                KontrahentId = dok.KontrahentId,
                KontrahentRola = dok.KontrahentRola,
                MojaFirmaNazwa = daneFirmy.NazwaFirmy,
                MojaFirmaNip = daneFirmy.NIPEU + daneFirmy.NIP,
                MojaFirmaAdres = daneFirmy.FirmaAdres == null ? daneFirmy.DaneAdresowe ?? "" : daneFirmy.FirmaAdres.ToDisplayFormatted(),
                MojaFirmaRachunekBankowy = daneFirmy.RachunekBankowy,
                Odebral = dok.Odebral,
                Wystawil = dok.Wystawil,
                MetodaKasowa = dok.MetodaKasowa,
                MPP = dok.MPP,
                OdwrotneObciazenie = dok.OdwrotneObciazenie,
                Samofakturowanie = dok.Samofakturowanie,
                ProceduraMarzy = dok.ProceduraMarzy,
                OznaczenieFaktury = dok.OznaczenieFakturyId != null ? _slownikOznaczenieFaktury.Where(w => w.Id == dok.OznaczenieFakturyId.Value).Select(s => s.Wartosc).Single() : "",
                ZwolnienieVAT = dok.ZwolnienieVAT,
                AdnotacjePrawne = dok.AdnotacjaPrawna,
                Uwagi = dok.Uwagi,
                WartoscNetto = dok.WartoscNetto,
                WartoscBrutto = dok.WartoscBrutto,
                LiczOdCenBrutto = dok.LiczOdCenBrutto,
                WalutaSymbol = dok.WalutaSymbol,
                PrzyczynaKorekty = dok.PrzyczynaKorekty,
                Pozycje = dok.Pozycje,
                PozycjeKorygowane = dok.PozycjeKorygowane,
                VATSummary = dok.GetPodsumowanieStawekVAT(false),
                Atrybuty = dok.Atrybuty,
                PSPLink = (dok.Atrybuty.Where(w => w.TypAtrybutuId == _slownikAtrybutyDokumentu.Where(w2 => w2.Kod.ToUpper() == "PSPLINK").Select(s => s.Id).SingleOrDefault()).Select(s => s.Wartosc)).SingleOrDefault() ?? "",
                ZaplaconoKwota = dok.ZaplaconoKwota ?? 0.0M,
                FormaPlatnosci = dok.FormaPlatnosciId != null ? _slownikFormaPlatnosci.Where(w => w.Id == dok.FormaPlatnosciId.Value).Select(s => s.Wartosc).Single() : "",
                TerminPlatnosci = dok.TerminPlatnosci,
                NumerKSeF = dok.NumerKSeF,
                LinkWeryfikacyjnyKOD1KSeF = GetLinkWeryfikacyjnyKSeF(dok),
                LinkWeryfikacyjnyKOD2KSeF = GetLinkCertyfikatuKSeF(dok)
            };

            return r;
        }

        /// <summary>
        /// Filled by CreateFromDocumentDetails; it stays null on an instance constructed directly.
        /// </summary>
        public List<StawkaVATSuma> VATSummary { get; set; }
    }
}
