/*
 * A list-row counterpart of WykazSrodkowTrwalychDetails. It has the same fields in a different
 * order, but no Opis, no constructor and no IsNew, so Id defaults to 0 and strings default to
 * null.
 */
using System;

namespace dorvaRel.ORM.Models.WykazSrodkowTrwalych
{
    public class WykazSrodkowTrwalychList
    {
        public int Id { get; set; }
        /// <summary>
        /// Lp is an int here, while the details type keeps it as a string.
        /// </summary>
        public int Lp { get; set; }
        public string Nazwa { get; set; }
        public string NrInwentarzowy { get; set; }
        public string Typ { get; set; }
        public string Stan { get; set; }
        public string SymbolKST { get; set; }
        public Decimal? WartoscNabycia { get; set; }
        public DateTime? DataRozpoczeciaUzytkowania { get; set; }
        public Decimal? WartoscPoczatkowa { get; set; }
        public Decimal? WartoscPoczatkowaZaktualizowana { get; set; }
        public DateTime? DataNabycia { get; set; }
        public string DokumentNabycia { get; set; }
        public Decimal? StawkaAmoryzacyjna { get; set; }
        public DateTime? DataZbyciaLikwidacji { get; set; }
        public string PrzyczynaLikwidacji { get; set; }
        public string DokumentZbyciaLikwidacji { get; set; }
        public string DokumentNabyciaRodzaj { get; set; }
        public string DokumentZbyciaNumerKSeF { get; set; }
        public string PrzyczynaWykreslenia { get; set; }
        public bool Reklasyfikacja { get; set; }

        #region Parametry JPK

        public string MetodaAmortyzacji { get; set; }
        /// <summary>
        /// The annual and cumulative SumaOdpisow values default to 0, while the other JPK decimals
        /// are nullable and default to null.
        /// </summary>
        public decimal SumaOdpisowRoczna { get; set; }
        public decimal SumaOdpisowNarastajaco { get; set; }
        public Decimal? StawkaAmoryzacyjnaPoKorekcie { get; set; }
        public Decimal? SumaOdpisowZaktualizowana { get; set; }
        public Decimal? WartoscPoczatkowaZmianaRoczna { get; set; }

        #endregion
    }
}
