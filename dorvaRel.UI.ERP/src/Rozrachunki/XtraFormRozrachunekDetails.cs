using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Rozrachunki
{
    public partial class XtraFormRozrachunekDetails : MyXtraForm
    {
        public XtraFormRozrachunekDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlRozrachunekDetails XtraUserControlRozrachunekDetails
        {
            get { return xtraUserControlRozrachunekDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            XtraUserControlRozrachunekDetails.SetReadOnly(readOnly);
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
                if (xtraUserControlRozrachunekDetails1.SaveData())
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

        public static void ShowForm(dorvaRel.ORM.Models.Dokumenty.DokumentDetails dok)
        {
            using (XtraFormRozrachunekDetails frm = new XtraFormRozrachunekDetails())
            {
                // The prefill runs before ShowDialog so the opened fields show its data.
                frm.XtraUserControlRozrachunekDetails.ImportFromDokument(dok);
                frm.ShowDialog();
            }
        }
    }
}
