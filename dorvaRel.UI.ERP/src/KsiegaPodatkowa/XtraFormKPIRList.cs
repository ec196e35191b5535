using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    public partial class XtraFormKPIRList : MyXtraForm
    {
        public XtraFormKPIRList()
        {
            InitializeComponent();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
