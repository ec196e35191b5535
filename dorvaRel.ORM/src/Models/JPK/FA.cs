/*
 * Holds a document-list export: a header created with the object and a Details list that
 * XmlSerializer writes as Lista with one Dokument element per item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.Dokumenty;
    // Tylko FA
    public class FA
    {
        public FA()
        {
            this.Naglowek = new FANaglowek();
        }

        public FANaglowek Naglowek { get; set; }

        [XmlArray("Lista")]
        [XmlArrayItem("Dokument")]
        public List<DokumentList> Details { get; set; }
    }

    public class FANaglowek
    {
        public FANaglowek()
        {

        }

        public int Korekta { get; set; }
        /// <summary>
        /// The getter returns the current local time, with its offset, as an ISO 8601 round-trip
        /// string. It is read fresh each time, so two reads can differ. The empty setter makes the
        /// property read/write, which XmlSerializer needs before it will write it, and it drops any
        /// incoming value.
        /// </summary>
        public string DataWytworzenia
        {
            get { return new DateTimeOffset(DateTime.Now).ToString("o"); }
            set { }
        }
        public string DomyslnyKodWaluty { get; set; } = "PLN";
        public DateTime DataOd { get; set; } = DateTime.MinValue;
        public DateTime DataDo { get; set; } = DateTime.MaxValue;
    }



}
