using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Magazyn
{
    public partial class XtraFormCennik : MyXtraForm
    {
        public XtraFormCennik()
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
