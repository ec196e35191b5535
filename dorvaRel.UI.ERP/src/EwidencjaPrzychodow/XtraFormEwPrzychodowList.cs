using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraFormEwPrzychodowList : MyXtraForm
    {
        public XtraFormEwPrzychodowList()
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
