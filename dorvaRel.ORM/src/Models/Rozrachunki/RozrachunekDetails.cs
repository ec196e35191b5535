/*
 * Holds one Rozrachunek record, with net and VAT amounts each tracked as total, remaining and
 * settled, and can be built from a DokumentDetails.
 */
using System;

namespace dorvaRel.ORM.Models.Rozrachunki
{
    using dorvaRel.ORM.Models.Dokumenty;
    public class RozrachunekDetails
    {
        /// <summary>
        /// Id starts at -1 for IsNew, and the document number starts as an empty string rather than
        /// null.
        /// </summary>
        public RozrachunekDetails()
        {
            Id = -1;
            NumerDokumentuRozrachunku = "";
        }
        public int Id { get; set; }
        public string RodzajRozrachunku { get; set; }
        public int? KontrahentId { get; set; }
        public Decimal Kwota { get; set; }
        public Decimal KwotaVAT { get; set; }
        public DateTime DataRozrachunku { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public string NumerDokumentuRozrachunku { get; set; }
        public int? DokumentRozrachunkuId { get; set; }
        public Decimal KwotaPozostala { get; set; }
        public Decimal KwotaVATPozostala { get; set; }
        public Decimal KwotaRozliczona { get; set; }
        public Decimal KwotaVATRozliczona { get; set; }

        #region Methods
        public bool IsNew
        {
            get { return Id == -1; }
        }
        #endregion

        /// <summary>
        /// Copies the document's id, contractor, internal number and payment term, and dates the
        /// record today. Kwota is the net value and KwotaVAT is gross minus net, so net 100 and
        /// gross 123 give 100 and 23. Both remaining amounts start equal to those totals, and both
        /// settled amounts start at zero.
        /// </summary>
        public static RozrachunekDetails CreateFromDokumentDetails(DokumentDetails d)
        {
            // RodzajRozrachunku is "N" when the document's IsDokumentSprzedazy returns true,
            // otherwise "Z".
            return new RozrachunekDetails()
            {
                DataRozrachunku = DateTime.Today,
                DokumentRozrachunkuId = d.Id,
                KontrahentId = d.KontrahentId,
                Kwota = d.WartoscNetto,
                KwotaVAT = d.WartoscBrutto - d.WartoscNetto,
                KwotaRozliczona = 0.0M,
                KwotaVATRozliczona = 0.0M,
                KwotaPozostala = d.WartoscNetto,
                KwotaVATPozostala = d.WartoscBrutto - d.WartoscNetto,
                NumerDokumentuRozrachunku = d.NumerWewnetrzny,
                RodzajRozrachunku = d.IsDokumentSprzedazy() ? "N" : "Z",
                TerminPlatnosci = d.TerminPlatnosci
            };
        }
    }
}
