using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Ustawienia
{
    public partial class XtraFormSlowniki : MyXtraForm
    {
        public XtraFormSlowniki()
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
