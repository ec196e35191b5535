/*
 * Carries a lighter, list-level view of a document: identifiers, numbers, dates, counterparty,
 * totals and KSeF status, plus item, corrected-item and attribute lists named for XML
 * serialization. DokumentDetails.CorrectSetup reads its type code, internal number, KSeF number
 * and issue date when setting up a correction. The constructor creates the three lists but leaves
 * KontrahentAdres unset, so the two address strings need it assigned before they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.Dokumenty
{
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Ogolne;
    public class DokumentList
    {
        public DokumentList()
        {
            Pozycje = new List<DokumentPozycja>();
            PozycjeKorygowane = new List<DokumentPozycja>();
            Atrybuty = new List<AtrybutEncji>();
        }

        public bool Selected { get; set; }
        public int Id { get; set; }
        public int TypDokumentuId { get; set; }
        public string TypDokumentuKod { get; set; }
        public int? OznaczenieFakturyId { get; set; }
        public string OznaczenieFakturyKod { get; set; }
        public string TytulDokumentu { get; set; }
        public string NumerWewnetrzny { get; set; }
        public string NumerWewnetrznyNumer { get; set; }
        public string NumerZewnetrzny { get; set; }

        /// <summary>
        /// Shows the external number followed by the internal one in parentheses, as "A/1 (FV/5)",
        /// and only the internal number when the external one equals the empty string. Having no
        /// setter, it is skipped by XmlSerializer.
        /// </summary>
        public string NumerDokumentu
        {
            get
            {
                if (NumerZewnetrzny != "")
                    return NumerZewnetrzny + " (" + NumerWewnetrzny + ")";
                else
                    return NumerWewnetrzny;
            }
        }
        public string NumerKSeF { get; set; }
        public DateTime? DataOperacjiGospodarczej { get; set; }
        public DateTime? DataWystawieniaDokumentu { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public bool Zaplacono { get; set; }
        public int? KontrahentId { get; set; }
        public string KontrahentNip { get; set; }
        public string KontrahentNipEU { get; set; }
        public string KontrahentNazwa { get; set; }
        public string KontrahentKod { get; set; }
        public Adres KontrahentAdres { get; set; }

        /// <summary>
        /// Both address strings are formatted from KontrahentAdres on each read; the empty setters
        /// discard any assigned value, including one read back by XmlSerializer.
        /// </summary>
        public string KontrahentAdresFull { get { return KontrahentAdres.ToDisplayFormatted(); } set { } }
        public string KontrahentAdres1Linia { get { return KontrahentAdres.ToDisplayFormattedSingleLine(); } set { } }
        public string KontrahentRola { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public bool ZwolnienieVAT { get; set; }
        public string AdnotacjaPrawna { get; set; }
        public string PrzyczynaKorekty { get; set; }
        public string DokumentKorygowanyNumer { get; set; }
        public bool SkutekMagazynowy { get; set; }
        public bool MetodaKasowa { get; set; }
        public bool MPP { get; set; }
        public DateTime? DataZaplaty { get; set; }
        public bool OdwrotneObciazenie { get; set; }
        public bool Samofakturowanie { get; set; }
        public string ProceduraMarzy { get; set; }
        public int? DaneFirmyId { get; set; }
        public string WalutaSymbol { get; set; }
        /// <summary>
        /// Not read by DokumentDetails; only the fields copied in CorrectSetup link the two
        /// classes.
        /// </summary>
        public bool CzyRozrachunek { get; set; }
        public string StatusKSeF { get; set; }
        public string NumerRefDokKSeF { get; set; }
        public string SrodowiskoKSeF { get; set; }

        public string HashObrazuXMLKSeF { get; set; }
        public bool? TrybOfflineKSeF { get; set; }
        public bool ImportKSeF { get; set; }


        /// <summary>
        /// XmlArray and XmlArrayItem set the tag names XmlSerializer uses, so each item is written
        /// as a Pozycja element inside a Pozycje element; the corrected items and attributes below
        /// follow the same pattern with their own names.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlArrayItem("Pozycja")]
        [XmlArray("Pozycje")]
        public List<DokumentPozycja> Pozycje { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlArrayItem("PozycjaKorygowana")]
        [XmlArray("PozycjeKorygowane")]
        public List<DokumentPozycja> PozycjeKorygowane { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlArrayItem("AtrybutEncji")]
        [XmlArray("Atrybuty")]
        public List<AtrybutEncji> Atrybuty { get; set; }
    }
}
