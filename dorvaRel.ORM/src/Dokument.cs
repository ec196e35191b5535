/*
 * Document entity. It holds numbering, dates, payment, correction and KSeF fields, plus copies of
 * the counterparty's name, NIP and person fields taken alongside the optional KontrahentId. Totals
 * are stored values; nothing here sums them from DokumentPozycja. Dokument points to itself twice,
 * each time as a collection plus a single reference (Dokument1 with Dokument2, Dokument11 with
 * Dokument3), next to the nullable ids DokumentKorygowanyId and DokumentPowiazanyId.
 * NumerDokumentu is the only computed member: it builds a display number from the stored external
 * and internal numbers.
 */
using dorvaRel.ORM.Audit;
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class Dokument : IAuditedEntity
    {
        /// <summary>
        /// Gives the six child collections empty sets, including the two self-referencing ones, so
        /// none is null on a new document.
        /// </summary>
        public Dokument()
        {
            this.DokumentPozycja = new HashSet<DokumentPozycja>();
            this.Dokument1 = new HashSet<Dokument>();
            this.Dokument11 = new HashSet<Dokument>();
            this.RejestrVAT = new HashSet<RejestrVAT>();
            this.ZapisKsiegowy = new HashSet<ZapisKsiegowy>();
            this.Rozrachunek = new HashSet<Rozrachunek>();
        }

        public int Id { get; set; }
        public int TypDokumentuId { get; set; }
        public string TytulDokumentu { get; set; }
        /// <summary>
        /// Prefix, number and suffix are stored beside the full NumerWewnetrzny; nothing here
        /// builds one from the others.
        /// </summary>
        public string NumerWewnetrznyPrefix { get; set; }
        public string NumerWewnetrznyNumer { get; set; }
        public string NumerWewnetrznySuffix { get; set; }
        public string NumerWewnetrzny { get; set; }
        public string NumerZewnetrzny { get; set; }
        public Nullable<DateTime> DataOperacjiGospodarczej { get; set; }
        public Nullable<DateTime> DataWystawieniaDokumentu { get; set; }
        public string MiejsceWystawieniaDokumentu { get; set; }
        /// <summary>
        /// The counterparty is stored as a key and, further down, as copied name and NIP text, so
        /// the document keeps those values even if only the key can be resolved.
        /// </summary>
        public Nullable<int> KontrahentId { get; set; }
        public Nullable<int> KontrahentAdresId { get; set; }
        public string Odebral { get; set; }
        public string Wystawil { get; set; }
        public Nullable<int> RodzajOperacjiGospodarczejId { get; set; }
        public string Uwagi { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public string KontrahentaNazwa { get; set; }
        public string KontrahentNip { get; set; }
        public Nullable<DateTime> TerminPlatnosci { get; set; }
        /// <summary>
        /// The bool flag and the nullable amount are separate fields, so one can be set without the
        /// other.
        /// </summary>
        public bool Zaplacono { get; set; }
        public Nullable<decimal> ZaplaconoKwota { get; set; }
        public Nullable<int> FormaPlatnosciId { get; set; }
        public string AdnotacjaPrawna { get; set; }
        /// <summary>
        /// Seller and buyer are both optional references to Kontrahent, separate from KontrahentId.
        /// </summary>
        public Nullable<int> SprzedawcaId { get; set; }
        public Nullable<int> NabywcaId { get; set; }
        public Nullable<int> OznaczenieFakturyId { get; set; }
        public string KontrahentNipEU { get; set; }
        public Nullable<int> DokumentKorygowanyId { get; set; }
        public string PrzyczynaKorekty { get; set; }
        public string DokumentKorygowanyNumer { get; set; }
        public Nullable<int> DokumentPowiazanyId { get; set; }
        public bool SkutekMagazynowy { get; set; }
        public string KontrahentNipTyp { get; set; }
        /// <summary>
        /// Nullable bools like this one and LiczOdCenBrutto, NieOdliczajVAT and TrybOfflineKSeF
        /// have three states: true, false and unset.
        /// </summary>
        public Nullable<bool> NiePodlegaKsiegowaniu { get; set; }
        public Nullable<int> KsiegujNaPozycji { get; set; }
        public bool MetodaKasowa { get; set; }
        public bool MPP { get; set; }
        public Nullable<DateTime> DataZaplaty { get; set; }
        public bool OdwrotneObciazenie { get; set; }
        public bool Samofakturowanie { get; set; }
        public string ProceduraMarzy { get; set; }
        public bool ZwolnienieVAT { get; set; }
        public Nullable<int> DaneFirmyId { get; set; }
        public string WalutaSymbol { get; set; }
        public string KontrahentImie { get; set; }
        public string KontrahentNazwisko { get; set; }
        public Nullable<DateTime> DokumentKorygowanyDataWystawienia { get; set; }
        public string NumerKSeF { get; set; }
        public string DokumentKorygowanyNumerKSeF { get; set; }
        public Nullable<bool> LiczOdCenBrutto { get; set; }
        public Nullable<bool> NieOdliczajVAT { get; set; }
        public string KontrahentRola { get; set; }
        public string ObrazXMLKSeF { get; set; }
        public string StatusKSeF { get; set; }
        public string NumerRefSesjiKSeF { get; set; }
        public string HashObrazuXMLKSeF { get; set; }
        public string NumerRefDokKSeF { get; set; }
        public string SrodowiskoKSeF { get; set; }
        public string HashBlednegoObrazuXMLKSeF { get; set; }
        public Nullable<bool> TrybOfflineKSeF { get; set; }
        public bool ImportKSeF { get; set; }

        public virtual Adres KontrahentAdres { get; set; }
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual Slownik TypDokumentu { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja { get; set; }
        public virtual Slownik FormaPlatnosci { get; set; }
        public virtual Kontrahent Sprzedawca { get; set; }
        public virtual Kontrahent Nabywca { get; set; }
        public virtual ICollection<Dokument> Dokument1 { get; set; }
        public virtual Dokument Dokument2 { get; set; }
        public virtual Slownik OznaczenieFaktury { get; set; }
        public virtual Slownik RodzajOperacjiGospodarczej { get; set; }
        public virtual ICollection<Dokument> Dokument11 { get; set; }
        public virtual Dokument Dokument3 { get; set; }
        public virtual ICollection<RejestrVAT> RejestrVAT { get; set; }
        public virtual ICollection<ZapisKsiegowy> ZapisKsiegowy { get; set; }
        public virtual ICollection<Rozrachunek> Rozrachunek { get; set; }
        public virtual DaneFirmy DaneFirmy { get; set; }

        /// <summary>
        /// Display number, computed on each read. A non-empty external number comes first with the
        /// internal number in brackets: "A-7" with "FV/12" gives "A-7 (FV/12)". An empty external
        /// number returns just "FV/12". A null external number is not equal to "", so it takes the
        /// first branch and gives " (FV/12)".
        /// </summary>
        public string NumerDokumentu
        {
            get
            {
                if (NumerZewnetrzny != "")
                    return NumerZewnetrzny + " (" + NumerWewnetrzny + ")";

                return NumerWewnetrzny;
            }
        }
    }
}
