using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Rozrachunki
{
    public partial class XtraFormRozliczenieDetails : MyXtraForm
    {
        public XtraFormRozliczenieDetails()
        {
            InitializeComponent();
        }

        public XtraUserControlRozliczenieDetails XtraUserControlRozliczenieDetails
        {
            get { return xtraUserControlRozliczenieDetails1; }
        }

        public override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            XtraUserControlRozliczenieDetails.SetReadOnly(readOnly);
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
                if (xtraUserControlRozliczenieDetails1.SaveData())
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

        public static void ShowForm(dorvaRel.ORM.Models.OperacjeFinansowe.OperacjaFinansowaDetails of)
        {
            using (XtraFormRozliczenieDetails frm = new XtraFormRozliczenieDetails())
            {
                // The prefill runs before ShowDialog so the opened fields show its data.
                frm.XtraUserControlRozliczenieDetails.ImportFromOperacjaFinansowa(of);
                frm.ShowDialog();
            }
        }
    }
}
