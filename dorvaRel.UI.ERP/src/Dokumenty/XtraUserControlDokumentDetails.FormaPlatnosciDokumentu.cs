/*
 * Holds the shown document and a test for whether a dictionary entry is that document's payment
 * form.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

using dorvaRel.ORM.Models.Dokumenty;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
    {
        public DokumentDetails Item { get; set; }

        /// <summary>
        /// Item and w must be set before calling, since both are dereferenced here.
        /// </summary>
        private bool IsFormaPlatnosciDokumentu(ORM.Models.Ustawienia.Slownik w) => w.Id == Item.FormaPlatnosciId;
    }
}
