/*
 * Builds the VAT invoice report from one DokumentDetails and one DaneFirmy. It carries the same
 * field mapping as ReportFaktura plus a per-rate VATSummary and two KSeF link fields. Lookup-based
 * fields are resolved through the _slownik lists, and the link fields come from the
 * GetLinkWeryfikacyjnyKSeF and GetLinkCertyfikatuKSeF helpers, each given the same document.
 */
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    /// <summary>
    /// The only report class in this group that fills LinkWeryfikacyjnyKOD1KSeF and
    /// LinkWeryfikacyjnyKOD2KSeF.
    /// </summary>
    public class ReportFakturaVAT : ReportFakturaBase
    {
        /// <summary>
        /// Set by CreateFromDocumentDetails from dok.GetPodsumowanieStawekVAT(false); an instance
        /// built any other way keeps null here until assigned.
        /// </summary>
        public List<StawkaVATSuma> VATSummary { get; set; }

        /// <summary>
        /// Creates a new report instead of filling this one. The instance it is called on only
        /// provides the lookup lists and the two KSeF link helpers. duplikat defaults to false. Tax
        /// ids are built by concatenation, where null acts as empty: prefix "DE" with number
        /// "123456789" gives "DE123456789". The company address falls back from the formatted
        /// FirmaAdres to DaneAdresowe, then to an empty string.
        /// </summary>
        public ReportFakturaVAT CreateFromDocumentDetails(DokumentDetails dok, DaneFirmy daneFirmy, bool duplikat = false)
        {
            // Initializers run in written order, so a throw from Single, from the PSPLink
            // SingleOrDefault calls or from a link helper stops creation. Single fails when a set
            // OznaczenieFakturyId or FormaPlatnosciId has no single matching entry. PSPLink takes
            // the only attribute whose type code upper-cases to PSPLINK and falls back to an empty
            // string. A null ZaplaconoKwota becomes 0.
            var doc = new ReportFakturaVAT()
            {
                Duplikat = duplikat,
                TypDokumentuKod = dok.TypDokumentuKod,
                TytulDokumentu = dok.TytulDokumentu,
                NumerWewnetrzny = dok.NumerWewnetrzny,
                NumerZewnetrzny = dok.NumerZewnetrzny,
                DataOperacjiGospodarczej = dok.DataOperacjiGospodarczej,
                DataWystawieniaDokumentu = dok.DataWystawieniaDokumentu,
                MiejsceWystawieniaDokumentu = dok.MiejsceWystawieniaDokumentu,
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
                MojaFirmaAdres = daneFirmy.FirmaAdres != null ? daneFirmy.FirmaAdres.ToDisplayFormatted() : daneFirmy.DaneAdresowe ?? "",
                MojaFirmaRachunekBankowy = daneFirmy.RachunekBankowy,
                Odebral = dok.Odebral,
                Wystawil = dok.Wystawil,
                MetodaKasowa = dok.MetodaKasowa,
                MPP = dok.MPP,
                OdwrotneObciazenie = dok.OdwrotneObciazenie,
                Samofakturowanie = dok.Samofakturowanie,
                ProceduraMarzy = dok.ProceduraMarzy,
                OznaczenieFaktury = dok.OznaczenieFakturyId.HasValue ? _slownikOznaczenieFaktury.Where(w => w.Id == dok.OznaczenieFakturyId.Value).Select(s => s.Wartosc).Single() : "",
                ZwolnienieVAT = dok.ZwolnienieVAT,
                AdnotacjePrawne = dok.AdnotacjaPrawna,
                Uwagi = dok.Uwagi,
                WartoscNetto = dok.WartoscNetto,
                WartoscBrutto = dok.WartoscBrutto,
                LiczOdCenBrutto = dok.LiczOdCenBrutto,
                WalutaSymbol = dok.WalutaSymbol,
                Pozycje = dok.Pozycje,
                VATSummary = dok.GetPodsumowanieStawekVAT(false),
                Atrybuty = dok.Atrybuty,
                PSPLink = dok.Atrybuty.Where(w => w.TypAtrybutuId == _slownikAtrybutyDokumentu.Where(w2 => w2.Kod.ToUpper() == "PSPLINK").Select(s => s.Id).SingleOrDefault()).Select(s => s.Wartosc).SingleOrDefault() ?? "",
                ZaplaconoKwota = dok.ZaplaconoKwota ?? 0.0m,
                FormaPlatnosci = dok.FormaPlatnosciId.HasValue ? _slownikFormaPlatnosci.Where(w => w.Id == dok.FormaPlatnosciId.Value).Select(s => s.Wartosc).Single() : "",
                TerminPlatnosci = dok.TerminPlatnosci,
                NumerKSeF = dok.NumerKSeF,
                LinkWeryfikacyjnyKOD1KSeF = GetLinkWeryfikacyjnyKSeF(dok),
                LinkWeryfikacyjnyKOD2KSeF = GetLinkCertyfikatuKSeF(dok)
            };
            return doc;
        }
    }
}
