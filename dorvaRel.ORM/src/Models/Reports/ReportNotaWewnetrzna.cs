/*
 * Builds an internal-note report from one DokumentDetails and one DaneFirmy, using the same field
 * mapping as the invoice reports, including a VATSummary taken from the document's per-rate
 * totals. It differs from ReportFakturaVAT in two ways: its factory takes no duplikat argument and
 * never sets Duplikat, and it sets no KSeF verification links. Lookup-based text comes from the
 * _slownik lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    /// <summary>
    /// Shares ReportFakturaBase with the invoice reports, so templates can read the same field
    /// names from it.
    /// </summary>
    public class ReportNotaWewnetrzna : ReportFakturaBase
    {
        /// <summary>
        /// Filled by CreateFromDocumentDetails from dok.GetPodsumowanieStawekVAT(false); null on an
        /// instance created any other way.
        /// </summary>
        public List<StawkaVATSuma> VATSummary { get; set; }

        /// <summary>
        /// Returns a fresh object; the receiver only supplies the lookup lists. Because Duplikat is
        /// not assigned, it keeps whatever value the base type gives a new instance. Tax ids
        /// concatenate prefix and number, and null counts as empty, so prefix "PL" and number
        /// "5250000000" yield "PL5250000000".
        /// </summary>
        public ReportNotaWewnetrzna CreateFromDocumentDetails(DokumentDetails dok, DaneFirmy daneFirmy)
        {
            // Single throws unless a set OznaczenieFakturyId or FormaPlatnosciId matches exactly
            // one lookup entry; a null id yields an empty string. PSPLink throws when more than
            // one attribute or attribute type matches the upper-cased PSPLINK code, and is empty
            // when none does. ZaplaconoKwota turns a null into 0. The company address uses
            // FirmaAdres formatting, else DaneAdresowe, else an empty string.
            var doc = new ReportNotaWewnetrzna()
            {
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
            };

            return doc;
        }
    }
}
