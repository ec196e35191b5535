/*
 * Entity for DaneFirmy, valid from DataOd up to an optional DataDo, so a null DataDo leaves the
 * end open. The address is held twice, as free text in DaneAdresowe and as the optional FirmaAdres
 * row. Bank, tax office and contact fields sit on the same row. Dokument rows point back here
 * through DaneFirmyId.
 */
using dorvaRel.ORM.Audit;
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class DaneFirmy : IAuditedEntity
    {
        public DaneFirmy()
        {
            this.Dokument = new HashSet<Dokument>();
        }

        public int Id { get; set; }
        public DateTime DataOd { get; set; }
        public Nullable<DateTime> DataDo { get; set; }
        public string NazwaFirmy { get; set; }
        public string NIP { get; set; }
        public string NIPEU { get; set; }
        public string REGON { get; set; }
        /// <summary>
        /// Optional key into Slownik, paired with the UrzadSkarbowy reference below.
        /// </summary>
        public Nullable<int> UrzadSkarbowyId { get; set; }
        public string RachunekBankowy { get; set; }
        public string DaneAdresowe { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public Nullable<DateTime> DataUrodzenia { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
        /// <summary>
        /// Null leaves FirmaAdres unset; DaneAdresowe is independent of it.
        /// </summary>
        public Nullable<int> FirmaAdresId { get; set; }
        public string NrEORI { get; set; }
        public string BankNazwa { get; set; }
        public string BankSWIFT { get; set; }
    
        public virtual Slownik UrzadSkarbowy { get; set; }
        public virtual Adres FirmaAdres { get; set; }
        public virtual ICollection<Dokument> Dokument { get; set; }
    }
}
