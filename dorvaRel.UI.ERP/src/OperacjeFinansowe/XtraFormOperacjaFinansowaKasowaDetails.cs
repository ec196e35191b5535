using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
    public partial class XtraFormOperacjaFinansowaKasowaDetails : MyXtraForm
    {
        public XtraFormOperacjaFinansowaKasowaDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlOperacjaFinansowaKasowaDetails XtraUserControlOperacjaFinansowaKasowaDetails
        {
            get { return xtraUserControlOperacjaFinansowaKasowaDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            XtraUserControlOperacjaFinansowaKasowaDetails.SetReadOnly(readOnly);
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
                if (xtraUserControlOperacjaFinansowaKasowaDetails1.SaveData())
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
