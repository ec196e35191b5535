using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    public partial class XtraFormKPIRExport : MyXtraForm
    {
        public XtraFormKPIRExport()
        {
            InitializeComponent();
        }

        public XtraUserControlKPIRExport XtraUserControlKPIRExport
        {
            get { return xtraUserControlKPIRExport1; }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
