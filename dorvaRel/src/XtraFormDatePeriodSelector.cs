using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Wybór okresu (od - do); zamyka się z OK tylko dla poprawnego okresu.
    /// </summary>
    public class XtraFormDatePeriodSelector : MyXtraForm
    {
        public XtraFormDatePeriodSelector(DateTime dateSince, DateTime dateTo)
        {
            InitializeComponent();
            dateEditSince.EditValue = dateSince;
            dateEditTo.EditValue = dateTo;
        }

        public DateTime DateSince
        {
            get { return dateEditSince.DateTime; }
        }

        public DateTime DateTo
        {
            get { return dateEditTo.DateTime; }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            if (dateEditSince.EditValue == null || dateEditTo.EditValue == null || DateSince > DateTo)
            {
                ErrorSink.Instance.ShowInformation("Podaj poprawny okres: data początkowa nie może być późniejsza niż data końcowa.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            dateEditSince = new DateEdit();
            dateEditTo = new DateEdit();
            simpleButtonOK = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItemSince = new LayoutControlItem();
            layoutControlItemTo = new LayoutControlItem();
            layoutControlItemOK = new LayoutControlItem();
            layoutControlItemCancel = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(dateEditSince.Properties)).BeginInit();
            ((ISupportInitialize)(dateEditTo.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(dateEditSince);
            layoutControlMain.Controls.Add(dateEditTo);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(320, 140);
            // 
            // dateEditSince
            // 
            dateEditSince.Name = "dateEditSince";
            dateEditSince.StyleController = layoutControlMain;
            dateEditSince.TabIndex = 0;
            // 
            // dateEditTo
            // 
            dateEditTo.Name = "dateEditTo";
            dateEditTo.StyleController = layoutControlMain;
            dateEditTo.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 2;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItemSince, layoutControlItemTo, emptySpaceItem1, layoutControlItemOK, layoutControlItemCancel });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemSince
            // 
            layoutControlItemSince.Control = dateEditSince;
            layoutControlItemSince.Name = "layoutControlItemSince";
            layoutControlItemSince.Text = "Od dnia:";
            // 
            // layoutControlItemTo
            // 
            layoutControlItemTo.Control = dateEditTo;
            layoutControlItemTo.Name = "layoutControlItemTo";
            layoutControlItemTo.Text = "Do dnia:";
            // 
            // layoutControlItemOK
            // 
            layoutControlItemOK.Control = simpleButtonOK;
            layoutControlItemOK.Name = "layoutControlItemOK";
            layoutControlItemOK.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.Name = "emptySpaceItem1";
            // 
            // XtraFormDatePeriodSelector
            // 
            AcceptButton = simpleButtonOK;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(320, 140);
            Controls.Add(layoutControlMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XtraFormDatePeriodSelector";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Wybierz okres";
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(dateEditSince.Properties)).EndInit();
            ((ISupportInitialize)(dateEditTo.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private LayoutControl layoutControlMain;
        private DateEdit dateEditSince;
        private DateEdit dateEditTo;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItemSince;
        private LayoutControlItem layoutControlItemTo;
        private LayoutControlItem layoutControlItemOK;
        private LayoutControlItem layoutControlItemCancel;
        private EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
