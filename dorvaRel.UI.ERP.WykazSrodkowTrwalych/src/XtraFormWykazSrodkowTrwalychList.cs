using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    public partial class XtraFormWykazSrodkowTrwalychList : MyXtraForm
    {
        public XtraFormWykazSrodkowTrwalychList()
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
