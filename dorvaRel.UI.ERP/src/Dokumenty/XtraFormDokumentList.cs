using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.Services.KSeF;
using dorvaRel.ORM.Models.Dokumenty;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraFormDokumentList : MyXtraForm
    {
        public XtraFormDokumentList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The row picked with the choose button; null until one is picked.
        /// </summary>
        public DokumentList ChooseItem { get; private set; }

        /// <summary>
        /// Shows the choose button and turns the list into a picker.
        /// </summary>
        public bool ShowChooseButton
        {
            get { return layoutControlItemChoose.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always; }
            set
            {
                if (value)
                    SetChooseMode();
                else
                    layoutControlItemChoose.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        public void SetChooseMode()
        {
            layoutControlItemChoose.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            xtraUserControlDokumentList1.SetChooseMode();
        }

        private void simpleButtonChoose_Click(object sender, EventArgs e)
        {
            // Without a focused row the list stays open.
            ChooseItem = xtraUserControlDokumentList1.Item;
            if (ChooseItem != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// True when the program must not close yet: a KSeF session is still open and the user
        /// chose not to leave it.
        /// </summary>
        public static bool ZablokujZeWzgleduNaKSeF()
        {
            if (string.IsNullOrEmpty(KSeFService.Instance.NumerRefSesji))
                return false;

            return XtraMessageBox.Show("Sesja KSeF jest otwarta - '" + KSeFService.Instance.NumerRefSesji + "'.\r\nCzy na pewno chcesz zamknąć program bez zamknięcia sesji?",
                dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No;
        }
    }
}
