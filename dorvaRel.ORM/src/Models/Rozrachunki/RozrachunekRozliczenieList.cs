/*
 * A flat row whose fields are shared by Rozrachunek and Rozliczenie entries, carrying the
 * contractor name next to its id.
 */
using System;

namespace dorvaRel.ORM.Models.Rozrachunki
{
    public class RozrachunekRozliczenieList
    {
        public RozrachunekRozliczenieList()
        {
            Id = -1;
        }
        public int Id { get; set; }
        public string RodzajRozrachunkuRozliczenia { get; set; }
        public int? KontrahentId { get; set; }
        public string KontrahentNazwa { get; set; }
        public DateTime DataRozrachunkuRozliczenia { get; set; }
        public DateTime? TerminPlatnosciRozrachunku { get; set; }
        public string NumerDokumentuRozrachunkuRozliczenia { get; set; }
        public Decimal Kwota { get; set; }
        public Decimal KwotaVAT { get; set; }
        public Decimal KwotaPozostala { get; set; }
        public Decimal KwotaVATPozostala { get; set; }

        /// <summary>
        /// Always computed as Kwota plus KwotaVAT, e.g. 100 + 23 = 123; the private setter discards
        /// any value given to it.
        /// </summary>
        public Decimal KwotaRazem { get { return Kwota + KwotaVAT; } private set { } }
    }
}
