using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraFormEwPrzychodowExport : MyXtraForm
    {
        public XtraFormEwPrzychodowExport()
        {
            InitializeComponent();
        }

        public XtraUserControlEwPrzychodowExport XtraUserControlEwPrzychodowExport
        {
            get { return xtraUserControlEwPrzychodowExport1; }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
