using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    public partial class XtraFormKontrahentList : MyXtraForm
    {
        public XtraFormKontrahentList()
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
