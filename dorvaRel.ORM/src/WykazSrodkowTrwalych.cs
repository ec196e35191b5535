/*
 * One register row per item, numbered by Lp, holding text details, dates, documents and decimal
 * amounts. Dates and most amounts are nullable, so a row can exist before its acquisition, start
 * of use or disposal is known. SumaOdpisowRoczna and SumaOdpisowNarastajaco are plain decimals and
 * read as 0 on a new object.
 */
using dorvaRel.ORM.Audit;
using System;

namespace dorvaRel.ORM
{
    public class WykazSrodkowTrwalych : IAuditedEntity
    {
        public int Id { get; set; }
        public int Lp { get; set; }
        public string Nazwa { get; set; }
        public string NrInwentarzowy { get; set; }
        public string Typ { get; set; }
        public string Stan { get; set; }
        public string SymbolKST { get; set; }
        public string Opis { get; set; }
        public DateTime? DataNabycia { get; set; }
        public string DokumentNabycia { get; set; }
        public decimal? WartoscNabycia { get; set; }
        public DateTime? DataRozpoczeciaUzytkowania { get; set; }
        public decimal? WartoscPoczatkowa { get; set; }
        public decimal? WartoscPoczatkowaZaktualizowana { get; set; }
        public decimal? StawkaAmoryzacyjna { get; set; }
        public DateTime? DataZbyciaLikwidacji { get; set; }
        public string DokumentZbyciaLikwidacji { get; set; }
        public string PrzyczynaLikwidacji { get; set; }
        public string DokumentNabyciaRodzaj { get; set; }
        public string PrzyczynaWykreslenia { get; set; }
        public string DokumentZbyciaNumerKSeF { get; set; }
        public bool Reklasyfikacja { get; set; }
        public string MetodaAmortyzacji { get; set; }
        /// <summary>
        /// A separate nullable rate, so the original StawkaAmoryzacyjna is kept alongside it.
        /// </summary>
        public decimal? StawkaAmoryzacyjnaPoKorekcie { get; set; }
        public decimal SumaOdpisowRoczna { get; set; }
        public decimal SumaOdpisowNarastajaco { get; set; }
        public decimal? SumaOdpisowZaktualizowana { get; set; }
        public decimal? WartoscPoczatkowaZmianaRoczna { get; set; }
    }
}
