/*
 * Dialog that hosts the VAT register detail control under OK and Cancel buttons. OK asks the
 * control to save and closes with DialogResult.OK only when SaveData returns true, so a failed
 * save keeps the dialog open. The static helper fills the control from a document before showing
 * it modally, and disposes the form once it closes.
 */
using System;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Dokumenty;

namespace dorvaRel.UI.ERP.RejestrVAT
{
    public partial class XtraFormRejestrVATDetails : MyXtraForm
    {
        public XtraFormRejestrVATDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlRejestrVATDetails XtraUserControlRejestrVATDetails
        {
            get { return xtraUserControlRejestrVATDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            // Passes the read-only state on to the embedded control so its editors follow the
            // form's state.
            XtraUserControlRejestrVATDetails.SetReadOnly(readOnly);
        }



        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (xtraUserControlRejestrVATDetails1.SaveData() == true)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
            finally
            {
                // Runs even when SaveData throws or returns false, so the wait cursor never stays
                // set.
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
            using (XtraFormRejestrVATDetails frm = new XtraFormRejestrVATDetails())
            {
                frm.XtraUserControlRejestrVATDetails.ImportFromDokument(dok);
                frm.ShowDialog();
            }
        }
    }

}
