/*
 * Models one bank or cash operation, a payment in or out, with an amount, a VAT amount, two dates
 * and an internal number. It can point to a financial register and a contractor through nullable
 * ids. Bank or cash details and settlements are child collections. Implementing IAuditedEntity
 * makes the context's SaveChanges record a history row for each changed column.
 */
namespace dorvaRel.ORM
{
    using System;
    using System.Collections.Generic;
    using dorvaRel.ORM.Audit;

    public class OperacjaFinansowa : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Przechowuje wszystkie operacje bankowe i kasowe (wpłaty i wypłaty).
        /// REQUIRED_DATA: Id - TAK
        ///                RodzajOperacji - TAK
        ///                NumerWewnetrznyPrefix - TAK
        ///                NumerWewnetrznyNumer - TAK
        ///                NumerWewnetrznySuffix - TAK
        ///                NumerWewnetrzny - TAK
        ///                DataOperacji - TAK
        ///                DataKsiegowania - TAK
        ///                Kwota - TAK
        /// </summary>
        public int Id { get; set; }
        public int? RejestrFinansowyId { get; set; }
        public string RodzajOperacji { get; set; }
        public string NumerWewnetrznyPrefix { get; set; }
        /// <summary>
        /// The internal number is stored twice: as prefix, numeric part and suffix, and as the full
        /// string in NumerWewnetrzny. Nothing in this class derives one from the other, so changing
        /// a part does not change the full string.
        /// </summary>
        public int NumerWewnetrznyNumer { get; set; }
        public string NumerWewnetrznySuffix { get; set; }
        public string NumerWewnetrzny { get; set; }
        public DateTime DataOperacji { get; set; }
        public DateTime DataKsiegowania { get; set; }
        public decimal Kwota { get; set; }
        public decimal KwotaVAT { get; set; }
        public int? KontrahentId { get; set; }
        public string Opis { get; set; }
        public string Tytulem { get; set; }
        public bool BezDanychKontrahenta { get; set; }
        public string Rozliczono { get; set; }

        // Właściwości zewnętrzne
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual ICollection<OperacjaFinansowaBankowa> OperacjaFinansowaBankowa { get; set; }
        public virtual ICollection<OperacjaFinansowaKasowa> OperacjaFinansowaKasowa { get; set; }
        public virtual RejestrFinansowy RejestrFinansowy { get; set; }
        public virtual ICollection<Rozliczenie> Rozliczenie { get; set; }

        /// <summary>
        /// Starts the child collections as empty sets, so rows can be added before Entity Framework
        /// loads or replaces them.
        /// </summary>
        public OperacjaFinansowa()
        {
            this.OperacjaFinansowaBankowa = new HashSet<OperacjaFinansowaBankowa>();
            this.OperacjaFinansowaKasowa = new HashSet<OperacjaFinansowaKasowa>();
            this.Rozliczenie = new HashSet<Rozliczenie>();
        }
    }
}
