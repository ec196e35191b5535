using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.UI.Widgets;

namespace dorvaRel.UI.MojaFirma
{
    /// <summary>
    /// Strona "Moja firma": zestawienia KPiR, ewidencji przychodów i handlu, linki płatnicze,
    /// sprawdzanie rachunku IBAN i nowości.
    /// </summary>
    public class XtraUserControlMojaFirma : XtraUserControl
    {
        public XtraUserControlMojaFirma()
        {
            InitializeComponent();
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
            xtraUserControlKPIRStats = new XtraUserControlKPIRStats();
            xtraUserControlEWPStats = new XtraUserControlEWPStats();
            xtraUserControlHandelStats = new XtraUserControlHandelStats();
            xtraUserControlLinkiPlatnicze = new XtraUserControlLinkiPlatnicze();
            xtraUserControlIBANChecker = new XtraUserControlIBANChecker();
            xtraUserControlMojaFirmaNowosci = new XtraUserControlMojaFirmaNowosci();
            tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.4F));
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.Controls.Add(xtraUserControlKPIRStats, 0, 0);
            tableLayoutPanelMain.Controls.Add(xtraUserControlEWPStats, 1, 0);
            tableLayoutPanelMain.Controls.Add(xtraUserControlHandelStats, 2, 0);
            tableLayoutPanelMain.Controls.Add(xtraUserControlLinkiPlatnicze, 0, 1);
            tableLayoutPanelMain.Controls.Add(xtraUserControlIBANChecker, 1, 1);
            tableLayoutPanelMain.Controls.Add(xtraUserControlMojaFirmaNowosci, 2, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // widgets
            // 
            xtraUserControlKPIRStats.Dock = DockStyle.Fill;
            xtraUserControlKPIRStats.Name = "xtraUserControlKPIRStats";
            xtraUserControlEWPStats.Dock = DockStyle.Fill;
            xtraUserControlEWPStats.Name = "xtraUserControlEWPStats";
            xtraUserControlHandelStats.Dock = DockStyle.Fill;
            xtraUserControlHandelStats.Name = "xtraUserControlHandelStats";
            xtraUserControlLinkiPlatnicze.Dock = DockStyle.Fill;
            xtraUserControlLinkiPlatnicze.Name = "xtraUserControlLinkiPlatnicze";
            xtraUserControlIBANChecker.Dock = DockStyle.Fill;
            xtraUserControlIBANChecker.Name = "xtraUserControlIBANChecker";
            xtraUserControlMojaFirmaNowosci.Dock = DockStyle.Fill;
            xtraUserControlMojaFirmaNowosci.Name = "xtraUserControlMojaFirmaNowosci";
            // 
            // XtraUserControlMojaFirma
            // 
            Controls.Add(tableLayoutPanelMain);
            Name = "XtraUserControlMojaFirma";
            Size = new System.Drawing.Size(900, 600);
            tableLayoutPanelMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private XtraUserControlKPIRStats xtraUserControlKPIRStats;
        private XtraUserControlEWPStats xtraUserControlEWPStats;
        private XtraUserControlHandelStats xtraUserControlHandelStats;
        private XtraUserControlLinkiPlatnicze xtraUserControlLinkiPlatnicze;
        private XtraUserControlIBANChecker xtraUserControlIBANChecker;
        private XtraUserControlMojaFirmaNowosci xtraUserControlMojaFirmaNowosci;

        #endregion
    }
}
