using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    public partial class XtraFormWykazSrodkowTrwalychExport : MyXtraForm
    {
        public XtraFormWykazSrodkowTrwalychExport()
        {
            InitializeComponent();
        }

        public XtraUserControlWykazSrodkowTrwalychExport XtraUserControlWykazSrodkowTrwalychExport
        {
            get { return xtraUserControlWykazSrodkowTrwalychExport1; }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
