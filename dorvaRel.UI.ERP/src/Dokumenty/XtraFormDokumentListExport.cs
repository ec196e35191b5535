using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraFormDokumentListExport : MyXtraForm
    {
        public XtraFormDokumentListExport()
        {
            InitializeComponent();
        }

        public XtraUserControlDokumentExport XtraUserControlDokumentyExport
        {
            get { return xtraUserControlDokumentExport1; }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
