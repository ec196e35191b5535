using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.UI.Widgets;

namespace dorvaRel
{
    /// <summary>
    /// Strona "O programie": informacje o programie, historia wersji i aktualności.
    /// </summary>
    public class XtraUserControlAbout : XtraUserControl
    {
        public XtraUserControlAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pobiera bieżące aktualności przy każdym otwarciu strony.
        /// </summary>
        public void ReloadAboutPage()
        {
            xtraUserControlAktualnosci.PobierzAktualnosci();
        }

        #region Component Designer generated code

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
            tableLayoutPanelMain = new TableLayoutPanel();
            xtraUserControlOprogramie = new XtraUserControlOprogramie();
            xtraUserControlHistoriaWersji = new XtraUserControlHistoriaWersji();
            xtraUserControlAktualnosci = new XtraUserControlAktualnosci();
            tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 2;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 250F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(xtraUserControlOprogramie, 0, 0);
            tableLayoutPanelMain.Controls.Add(xtraUserControlHistoriaWersji, 0, 1);
            tableLayoutPanelMain.Controls.Add(xtraUserControlAktualnosci, 1, 0);
            tableLayoutPanelMain.SetRowSpan(xtraUserControlAktualnosci, 2);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // widgets
            // 
            xtraUserControlOprogramie.Dock = DockStyle.Fill;
            xtraUserControlOprogramie.Name = "xtraUserControlOprogramie";
            xtraUserControlHistoriaWersji.Dock = DockStyle.Fill;
            xtraUserControlHistoriaWersji.Name = "xtraUserControlHistoriaWersji";
            xtraUserControlAktualnosci.Dock = DockStyle.Fill;
            xtraUserControlAktualnosci.Name = "xtraUserControlAktualnosci";
            // 
            // XtraUserControlAbout
            // 
            Controls.Add(tableLayoutPanelMain);
            Name = "XtraUserControlAbout";
            Size = new System.Drawing.Size(900, 600);
            tableLayoutPanelMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private XtraUserControlOprogramie xtraUserControlOprogramie;
        private XtraUserControlHistoriaWersji xtraUserControlHistoriaWersji;
        private XtraUserControlAktualnosci xtraUserControlAktualnosci;

        #endregion
    }
}
