using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Magazyn
{
    public partial class XtraFormAsortymentDetails : MyXtraForm
    {
        public XtraFormAsortymentDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlAsortymentDetails XtraUserControlAsortymentDetails
        {
            get { return xtraUserControlAsortymentDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            XtraUserControlAsortymentDetails.SetReadOnly(readOnly);
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // A read-only record has nothing to save, so OK just closes the dialog.
            if (IsReadOnly)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Only a true result closes the form with OK. Otherwise it stays open for
                // correction.
                if (xtraUserControlAsortymentDetails1.SaveData())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
