/*
 * Builds an invoice report object from one DokumentDetails and one DaneFirmy. It copies document,
 * counterparty and company fields. It joins each EU prefix to its tax number and resolves three id
 * fields to text through the _slownik lookup lists. Unlike ReportFakturaVAT, it fills no
 * VATSummary and no KSeF verification links, so a template bound to this class cannot rely on
 * them.
 */
using System.Linq;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    public class ReportFaktura : ReportFakturaBase
    {
        /// <summary>
        /// Returns a new object and leaves the one it is called on unchanged; that object only
        /// supplies the lookup lists. duplikat defaults to false. String concatenation treats a
        /// null part as empty, so a prefix "PL" and a number "1234567890" give "PL1234567890", and
        /// a null prefix leaves the bare number. The company address uses the formatted FirmaAdres
        /// when it is present, else DaneAdresowe, else an empty string.
        /// </summary>
        public ReportFaktura CreateFromDocumentDetails(DokumentDetails dok, DaneFirmy daneFirmy, bool duplikat = false)
        {
            // Single throws when a set OznaczenieFakturyId or FormaPlatnosciId matches no lookup
            // entry or several, so each id must appear exactly once; a null id gives an empty
            // string. PSPLink finds the id of the attribute type whose Kod upper-cases to PSPLINK,
            // and this search runs again for each attribute. It then takes the Wartosc of the one
            // attribute of that type: none gives an empty string, and more than one throws. A null
            // ZaplaconoKwota becomes 0.
            var doc = new ReportFaktura()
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
