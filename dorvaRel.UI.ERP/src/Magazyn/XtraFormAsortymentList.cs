using System;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Asortyment;

namespace dorvaRel.UI.ERP.Magazyn
{
    public partial class XtraFormAsortymentList : MyXtraForm
    {
        public XtraFormAsortymentList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The row picked with the choose button; null until one is picked.
        /// </summary>
        public AsortymentList ChooseItem { get; private set; }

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
            xtraUserControlAsortymentList1.SetChooseMode();
        }

        private void simpleButtonChoose_Click(object sender, EventArgs e)
        {
            // Without a focused row the list stays open.
            ChooseItem = xtraUserControlAsortymentList1.Item;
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
    }
}
