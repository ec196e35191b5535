/*
 * One WykazSrodkowTrwalych record holding identification, acquisition, start-of-use, value and
 * rate data, disposal and deletion details, and a JPK group of amortisation sums and corrections.
 */
using System;

namespace dorvaRel.ORM.Models.WykazSrodkowTrwalych
{
    public class WykazSrodkowTrwalychDetails
    {
        /// <summary>
        /// Id is set to -1 for IsNew. Nazwa, NrInwentarzowy and Opis start as empty strings, while
        /// the other strings stay null.
        /// </summary>
        public WykazSrodkowTrwalychDetails()
        {
            Id = -1;
            Nazwa = "";
            NrInwentarzowy = "";
            Opis = "";
        }
        public int Id { get; set; }
        /// <summary>
        /// Lp is a string here but an int in WykazSrodkowTrwalychList, so copying between the two
        /// types needs a conversion.
        /// </summary>
        public string Lp { get; set; }
        public string Nazwa { get; set; }
        public string NrInwentarzowy { get; set; }
        public string Typ { get; set; }
        public string Stan { get; set; }
        public string SymbolKST { get; set; }
        public string Opis { get; set; }
        public DateTime? DataNabycia { get; set; }
        public string DokumentNabycia { get; set; }
        public string DokumentNabyciaRodzaj { get; set; }
        public Decimal? WartoscNabycia { get; set; }
        public DateTime? DataRozpoczeciaUzytkowania { get; set; }
        public Decimal? WartoscPoczatkowa { get; set; }
        public Decimal? WartoscPoczatkowaZaktualizowana { get; set; }
        public Decimal? StawkaAmoryzacyjna { get; set; }
        public DateTime? DataZbyciaLikwidacji { get; set; }
        public string DokumentZbyciaLikwidacji { get; set; }
        public string DokumentZbyciaNumerKSeF { get; set; }
        public string PrzyczynaLikwidacji { get; set; }
        public string PrzyczynaWykreslenia { get; set; }
        public bool Reklasyfikacja { get; set; }

        #region Parametry JPK

        public string MetodaAmortyzacji { get; set; }
        /// <summary>
        /// The two SumaOdpisow totals are non-nullable and default to 0, unlike the nearby nullable
        /// decimals, which default to null.
        /// </summary>
        public decimal SumaOdpisowRoczna { get; set; }
        public decimal SumaOdpisowNarastajaco { get; set; }
        public Decimal? StawkaAmoryzacyjnaPoKorekcie { get; set; }
        public Decimal? SumaOdpisowZaktualizowana { get; set; }
        public Decimal? WartoscPoczatkowaZmianaRoczna { get; set; }

        #region Methods
        /// <summary>
        /// True while Id still holds the constructor's -1.
        /// </summary>
        public bool IsNew
        {
            get { return Id == -1; }
        }
        #endregion

        #endregion
    }
}
