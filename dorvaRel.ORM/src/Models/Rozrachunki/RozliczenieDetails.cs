/*
 * Holds one Rozliczenie record as plain properties: net and VAT amounts, each as total, remaining
 * and settled, plus optional links to a Rozrachunek and an OperacjaFinansowa by id.
 */
using System;

namespace dorvaRel.ORM.Models.Rozrachunki
{
    public class RozliczenieDetails
    {
        /// <summary>
        /// Id starts at -1, so IsNew reports true until another id is assigned.
        /// </summary>
        public RozliczenieDetails()
        {
            Id = -1;
        }
        public int Id { get; set; }
        public string RodzajRozliczenia { get; set; }
        public int? KontrahentId { get; set; }
        public DateTime DataRozliczenia { get; set; }
        public Decimal Kwota { get; set; }
        public Decimal KwotaVAT { get; set; }
        public Decimal KwotaPozostala { get; set; }
        public Decimal KwotaVATPozostala { get; set; }
        public Decimal KwotaRozliczona { get; set; }
        public Decimal KwotaVATRozliczona { get; set; }
        public string NumerDokumentuRozliczenia { get; set; }
        public int? RozrachunekId { get; set; }
        public int? OperacjaFinansowaId { get; set; }
        public string Tytulem { get; set; }

        #region Methods
        /// <summary>
        /// True only while Id still holds the constructor's -1.
        /// </summary>
        public bool IsNew
        {
            get { return Id == -1; }
        }
        #endregion
    }
}
