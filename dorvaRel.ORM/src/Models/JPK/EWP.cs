/*
 * Holds a revenue-records export for XmlSerializer: a header, a list of entries written under a
 * Lista element, and asset rows written under a Wykaz element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.EwidencjaPrzychodow;
    using dorvaRel.ORM.Models.WykazSrodkowTrwalych;

    // Tylko EwP
    public class EWP
    {
        /// <summary>
        /// Only the header is created here. Details and Wykaz stay null until a caller assigns
        /// them.
        /// </summary>
        public EWP()
        {
            this.Naglowek = new EWPNaglowek();
        }

        public EWPNaglowek Naglowek { get; set; }

        [XmlArray("Lista")]
        [XmlArrayItem("ZapisKsiegowyEwPrzychodow")]
        public List<ZapisKsiegowyEwPrzychodowList> Details { get; set; }

        [XmlArray("Wykaz")]
        [XmlArrayItem("WykazSrodkowTrwalych")]
        public List<WykazSrodkowTrwalychList> Wykaz { get; set; }
    }

    public class EWPNaglowek
    {
        public int CelZlozenia { get; set; }
        public bool KasowyPIT { get; set; }
        public string DomyslnyKodWaluty { get; set; } = "PLN";
        /// <summary>
        /// The MinValue and MaxValue defaults leave the period open at both ends until a caller
        /// narrows it.
        /// </summary>
        public DateTime DataOd { get; set; } = DateTime.MinValue;
        public DateTime DataDo { get; set; } = DateTime.MaxValue;
    }



}
