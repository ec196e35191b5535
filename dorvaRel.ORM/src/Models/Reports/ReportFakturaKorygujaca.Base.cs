/*
 * Extends ReportFakturaBase with FakturaKorygowanaNumer, PrzyczynaKorekty and a PozycjeKorygowane
 * list; the class declares no method to fill them.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    public class ReportFakturaKorygujaca : ReportFakturaBase
    {
        public string FakturaKorygowanaNumer { get; set; }
        public string PrzyczynaKorekty { get; set; }
        public List<DokumentPozycja> PozycjeKorygowane { get; set; }
    }
}
