/*
 * Holds a fixed-asset list export: a header with a period and a marker, and asset rows written as
 * Lista with WykazSrodkowTrwalych items. Details stays null until set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
    // Tylko ST
    public class ST
    {
        public ST()
        {
            this.Naglowek = new STNaglowek();
        }

        public STNaglowek Naglowek { get; set; }

        [XmlArray("Lista")]
        [XmlArrayItem("WykazSrodkowTrwalych")]
        public List<WykazSrodkowTrwalychList> Details { get; set; }

    }

    public class STNaglowek
    {
        public int CelZlozenia { get; set; }
        public DateTime DataOd { get; set; } = DateTime.MinValue;
        public DateTime DataDo { get; set; } = DateTime.MaxValue;
        /// <summary>
        /// Starts at 1 unless the caller overrides it.
        /// </summary>
        public int ZnacznikST { get; set; } = 1;
    }



}
