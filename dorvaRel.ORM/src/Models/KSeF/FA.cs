/*
 * Pairs company data with one document's details. Both properties stay null after construction.
 */
using System.Xml.Serialization;

namespace dorvaRel.ORM.Models.KSeF
{
    using dorvaRel.ORM.Models.Ogolne;
    // Tylko FA fa3_2025-06-25.xsd
    public class FA
    {
        public FA()
        {

        }


        // Dane firmy.
        public DaneFirmy DateFirmy { get; set; }

        public Dokumenty.DokumentDetails Details { get; set; }
    }
}
