/*
 * Holds one VAT register entry: a document number, the dates that matter for tax, contractor data
 * and a set of position rows. Its links to a contractor, an address, a dictionary entry and a
 * related document all go through nullable ids, so an entry can exist without any of them. As an
 * audited entity, its changed columns are logged when the context saves.
 */
namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;
    using System;
    using System.Collections.Generic;

    public class RejestrVAT : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Operacje na rejestrze VAT w ramach momentu obliczenia VAT w chwili wystawienia faktury.
        /// REQUIRED_DATA: Id - TAK
        ///                Lp - TAK
        ///                DataZapisu - TAK
        /// </summary>
        public int Id { get; set; }
        public int Lp { get; set; }
        public string NumerDokumentu { get; set; }
        public DateTime? DataObowiazkuPodatkowego { get; set; }
        public DateTime? DataWystawieniaDokumentu { get; set; }
        public DateTime? DataOtrzymaniaDokumentu { get; set; }
        public DateTime DataZapisu { get; set; }
        /// <summary>
        /// The contractor's name and NIP are stored as text on the entry itself, next to
        /// KontrahentId. Later edits to the Kontrahent row therefore do not change what was
        /// recorded here.
        /// </summary>
        public string KontrahentNazwa { get; set; }
        public int? KontrahentId { get; set; }
        public int? KontrahentAdresId { get; set; }
        public string KontrahentNIP { get; set; }
        public string TypRejestru { get; set; }
        public int? PrzedmiotOpodatkowaniaId { get; set; }
        public string KontrahentNIPEU { get; set; }
        public int? DokumentPowiazanyId { get; set; }
        public string TypDokumentu { get; set; }
        public string GTUAtrybuty { get; set; }
        /// <summary>
        /// These nullable flags have three states, and code that reads them has to treat null
        /// separately from false.
        /// </summary>
        public bool? MetodaKasowa { get; set; }
        public bool? MPP { get; set; }
        public string ProceduraAtrybuty { get; set; }
        public bool? VATMarzaBrutto { get; set; }
        public bool? ImportPodatekNaliczony { get; set; }
        public bool? KorektaPodstawyOpodt { get; set; }
        public DateTime? DataOperacjiGospodarczej { get; set; }
        public DateTime? KorektaPOTerminPlatnosci { get; set; }
        public DateTime? KorektaPODataZaplaty { get; set; }
        public string NumerKSeF { get; set; }
        public virtual Adres Adres { get; set; }
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual ICollection<RejestrVATPozycja> RejestrVATPozycja { get; set; }
        public virtual Slownik Slownik { get; set; }
        public virtual Dokument Dokument { get; set; }

        /// <summary>
        /// Begins with an empty position set, so rows can be added right away.
        /// </summary>
        public RejestrVAT()
        {
            this.RejestrVATPozycja = new HashSet<RejestrVATPozycja>();
        }
    }
}
