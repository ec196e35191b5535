using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
    public partial class XtraFormOperacjaFinansowaList : MyXtraForm
    {
        public XtraFormOperacjaFinansowaList()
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
