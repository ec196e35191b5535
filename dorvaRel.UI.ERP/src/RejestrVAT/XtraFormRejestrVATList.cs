/*
 * Form hosting the VAT register list control; its Close button only ends the form with
 * DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.RejestrVAT
{
    public partial class XtraFormRejestrVATList : MyXtraForm
    {
        public XtraFormRejestrVATList()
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
