using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Rozrachunki
{
    public partial class XtraFormRozrachunekRozliczenieList : MyXtraForm
    {
        public XtraFormRozrachunekRozliczenieList()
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
