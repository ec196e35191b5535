using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.RejestrVAT
{
    public partial class XtraFormRejestrVATExport : MyXtraForm
    {
        public XtraFormRejestrVATExport()
        {
            InitializeComponent();
        }

        public XtraUserControlRejestrVATExport XtraUserControlRejestrVATExport
        {
            get { return xtraUserControlRejestrVATExport1; }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
