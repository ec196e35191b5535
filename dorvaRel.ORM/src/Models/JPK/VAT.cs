/*
 * Holds a VAT register export: a header and two lists of the same row type. XML tells the lists
 * apart by their container names, Lista and DeklaracjaLista, while both use SprzedazZakup for
 * items. The constructor creates only the header, and both lists stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.RejestrVAT;
    // Tylko VAT
    public class VAT
    {
        public VAT()
        {
            this.Naglowek = new VATNaglowek();
        }

        public VATNaglowek Naglowek { get; set; }

        [XmlArray("Lista")]
        [XmlArrayItem("SprzedazZakup")]
        public List<RejestrVATList> EwidencjaLista { get; set; }

        [XmlArray("DeklaracjaLista")]
        [XmlArrayItem("SprzedazZakup")]
        public List<RejestrVATList> DeklaracjaLista { get; set; }
    }

    public class VATNaglowek
    {
        public bool Ewidencja { get; set; }
        public bool Deklaracja { get; set; }
        public int Korekta { get; set; }
        public string DomyslnyKodWaluty { get; set; } = "PLN";

        public DateTime DataOd { get; set; } = DateTime.MinValue;
        public DateTime DataDo { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// The period parts are strings that start empty rather than null.
        /// </summary>
        public string Rok { get; set; } = "";
        public string Miesiac { get; set; } = "";
        public string Kwartal { get; set; } = "";
    }
}
