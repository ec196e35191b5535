using System;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Dokumenty;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    public partial class XtraFormKPIRDetails : MyXtraForm
    {
        public XtraFormKPIRDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlKPIRDetails XtraUserControlKPIRDetails
        {
            get { return xtraUserControlKPIRDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            XtraUserControlKPIRDetails.SetReadOnly(readOnly);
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
                if (xtraUserControlKPIRDetails1.SaveData())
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

        public static void ShowImportFromDokument(DokumentDetails dok)
        {
            using (XtraFormKPIRDetails frm = new XtraFormKPIRDetails())
            {
                // The prefill runs before ShowDialog so the opened fields show its data.
                frm.XtraUserControlKPIRDetails.ImportFromDokument(dok);
                frm.ShowDialog();
            }
        }
    }
}
