/*
 * Holds a tax-book export: a header, a block of summary totals and the entry list. The constructor
 * creates the header and the summary block. Details stays null until assigned and is written as
 * Lista with ZapisKsiegowyPKPIR items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.KsiegaPodatkowa;
    // Tylko KPiR
    public class PKPIR
    {
        public PKPIR()
        {
            this.Naglowek = new PKPIRNaglowek();
            this.PKPIRInfo = new PKPIRInfo();
        }

        public PKPIRNaglowek Naglowek { get; set; }

        public PKPIRInfo PKPIRInfo { get; set; }

        [XmlArray("Lista")]
        [XmlArrayItem("ZapisKsiegowyPKPIR")]
        public List<ZapisKsiegowyKPiRList> Details { get; set; }
    }

    public class PKPIRNaglowek
    {
        public PKPIRNaglowek()
        {

        }

        public int CelZlozenia { get; set; }
        public bool KasowyPIT { get; set; }
        public string DomyslnyKodWaluty { get; set; } = "PLN";
        public DateTime DataOd { get; set; } = DateTime.MinValue;
        public DateTime DataDo { get; set; } = DateTime.MaxValue;

    }

    /// <summary>
    /// Holds four totals exactly as they are set; none of them is derived from another here.
    /// </summary>
    public class PKPIRInfo
    {
        public decimal SpisZNaturyPoczatkowy { get; set; }
        public decimal SpisZNaturyKoncowy { get; set; }
        public decimal KosztyUzyskaniaPrzychodu { get; set; }
        public decimal Dochod { get; set; }
    }



}
