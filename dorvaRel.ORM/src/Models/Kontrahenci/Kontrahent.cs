/*
 * Models a contractor in two shapes: a compact list row with a combined tax number, and a full
 * details record that owns its addresses, contacts and attributes. The details constructor creates
 * all three lists empty and marks the record new with Id -1.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.Kontrahenci
{
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Ogolne;
    public class KontrahentList
    {
        public int Id { get; set; }

        // Kod
        public string Kod { get; set; }

        public string Nip { get; set; }
        public string NipEU { get; set; }
        public string Nazwa { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Miejscowosc { get; set; }
        /// <summary>
        /// Plain concatenation with NipEU first: "AB" and "123" give "AB123". A null part counts as
        /// empty, so a null NipEU yields just Nip.
        /// </summary>
        public string NipEUNip
        {
            get
            {
                return this.NipEU + this.Nip;
            }
        }
    }

    public class KontrahentDetails
    {
        /// <summary>
        /// The lists start empty rather than null, so callers can add items straight away.
        /// </summary>
        public KontrahentDetails()
        {
            this.Id = -1;
            this.Adresy = new List<KontrahentAdres>();
            this.Kontakty = new List<Kontakt>();
            this.Atrybuty = new List<AtrybutEncji>();
        }

        public int Id { get; set; }
        public string Kod { get; set; }
        public int? TypKontrahentaId { get; set; }
        public string Nip { get; set; }
        public string NipEU { get; set; }
        public string Regon { get; set; }
        public string Pesel { get; set; }
        public string Nazwa { get; set; }
        public string NazwaSkrocona { get; set; }
        public string Komentarz { get; set; }
        public bool CzyOdbiorca { get; set; }
        public bool CzyDostawca { get; set; }
        public bool? PodatnikVATCzynny { get; set; }
        public bool? ZgodaPrzetwarzanieDanychOs { get; set; }
        public bool? ZgodaPrzetwarzanieDanychOsMarketing { get; set; }
        public bool? ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna { get; set; }
        public string NrEORI { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string RachunekBankowy { get; set; }
        /// <summary>
        /// RachunekBankowy and RachunkiBankowe are separate plain strings; nothing here keeps them
        /// consistent with each other.
        /// </summary>
        public string RachunkiBankowe { get; set; }

        public List<KontrahentAdres> Adresy { get; set; }

        public List<Kontakt> Kontakty { get; set; }

        public List<AtrybutEncji> Atrybuty { get; set; }

        /// <summary>
        /// A record is new while Id is still -1.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

    }

}
