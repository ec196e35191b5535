/*
 * Wraps a document for import: the constructor fixes its document type, and the nullable
 * properties carry optional default ids alongside the document.
 */
namespace dorvaRel.ORM.Imports
{
    public class DokumentImport : BaseEntityImport
    {
        private ORM.Models.Dokumenty.DokumentDetails _dokument;
        /// <summary>
        /// A null d is replaced by a new DokumentDetails, so Dokument is never null; the given type
        /// id and code always overwrite any type already set on d.
        /// </summary>
        public DokumentImport(ORM.Models.Dokumenty.DokumentDetails d, int typDokumentuId, string typDokumentuKod)
        {
            if (d == null)
            {
                _dokument = new Models.Dokumenty.DokumentDetails();
            }
            else
            {
                _dokument = d;
            }

            _dokument.TypDokumentuId = typDokumentuId;
            _dokument.TypDokumentuKod = typDokumentuKod;
        }

        /// <summary>
        /// Getter only, so the wrapped document cannot be swapped after construction.
        /// </summary>
        public ORM.Models.Dokumenty.DokumentDetails Dokument { get { return _dokument; } }


        /// <summary>
        /// Metoda kasowa
        /// </summary>
        public bool MetodaKasowa { get; set; }
        /// <summary>
        /// Id oznaczenia domyślnego
        /// </summary>
        public int? OznaczenieDomyslneId { get; set; }

        /// <summary>
        /// Id cennika domyślnego
        /// </summary>
        public int? CennikDomyslnyId { get; set; }

        /// <summary>
        /// Id magazynu domyślnego
        /// </summary>
        public int? MagazynDomyslnyId { get; set; }
    }
}
