/*
 * A modal window that shows a generated report in a preview user control, with a ribbon holding
 * one button that opens the DevExpress ribbon report designer. OpenForm builds the form around a
 * report, and ShowReportDialog generates the preview before it shows the form modally. On load,
 * the edit button is disabled when the logged-in user's security attributes deny template editing.
 * Before the designer opens, the layout file name is copied onto the report, the panel-loaded
 * handler turns it into a save path, and the preview is regenerated once the designer closes. The
 * static helpers act on the report's XtraReport directly and create no form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using dorvaRel.ORM;
using dorvaRel.UI;
using IReport;

namespace dorvaRel
{
    public class XtraFormReportPreview : MyXtraForm
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so Load and ShowReportDesigner
        /// both test it before use.
        /// </summary>
        private IReport.IReport _report;
        private System.ComponentModel.IContainer components;
        private XtraUserControlReportPreview xtraUserControlReportPreview;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControlMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageRaport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupUstawieniaRaportu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEdutujSzablon;

        public XtraFormReportPreview()
        {
            InitializeComponent();
            // The ribbon starts collapsed so the preview gets most of the window.
            ribbonControlMain.Minimized = true;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent and the ribbon minimizing before the report
        /// is stored.
        /// </summary>
        public XtraFormReportPreview(IReport.IReport r) : this()
        {
            _report = r;
        }

        private void XtraFormReportPreview_Load(object sender, EventArgs e)
        {
            // Po aktualizacjach wygląda na to, że DevExPressowi się pomyliło ograniczenie.
            // Dlatego będzie ręczne, bez binda działającego na UserControl'u ;)
            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditReportTemplate)
            {
                // The permission is applied only to the button; ShowReportDesigner does no
                // permission check of its own.
                barButtonItemEdutujSzablon.Enabled = false;
            }

            // Hides the whole ribbon, including the template button, for reports in the "Moja
            // firma" group; a null _report skips this check.
            if (_report != null && _report.ReportGroupName == "Moja firma")
            {
                ribbonControlMain.Visible = false;
            }
        }

        public static void OpenForm(IReport.IReport r)
        {
            // ShowDialog does not dispose a modal form, so the using block releases it once the
            // dialog returns.
            using (XtraFormReportPreview frm = new XtraFormReportPreview(r))
            {
                frm.ShowReportDialog(r);
            }
        }

        /// <summary>
        /// These static helpers need r, r.Report and its XtraReport to be non-null, and they open
        /// no preview form.
        /// </summary>
        public static void PrintPreview(IReport.IReport r)
        {
            r.Report.XtraReport.ShowPrintPreviewDialogRPT();
        }

        public static void Print(IReport.IReport r)
        {
            r.Report.XtraReport.PrintRPT();
        }

        public static void ExportToPDF(IReport.IReport r)
        {
            r.Report.XtraReport.ExportToPDFRPT();
        }

        /// <summary>
        /// Unlike the one-argument overload, this writes the PDF straight to the caller's path.
        /// </summary>
        public static void ExportToPDF(IReport.IReport r, string path)
        {
            r.Report.XtraReport.ExportToPDF(path);
        }

        public void ShowReportDesigner()
        {
            if (_report != null)
            {
                // Must be set before the designer opens, because
                // DesignMdiController_DesignPanelLoaded reads this value to build the save path.
                _report.Report.XtraReport.XtraReportLayoutFile = _report.ReportLayoutFile;
                using (ReportDesignTool rdt = new ReportDesignTool(_report.Report.XtraReport))
                {
                    // Subscribe before showing the dialog; the panel loads while the modal
                    // designer is open, so a later subscription would miss it.
                    rdt.DesignRibbonForm.DesignMdiController.DesignPanelLoaded += DesignMdiController_DesignPanelLoaded;

                    rdt.ShowRibbonDesignerDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default, DevExpress.XtraReports.UserDesigner.DesignDockPanelType.FieldList | DevExpress.XtraReports.UserDesigner.DesignDockPanelType.PropertyGrid
                        | DevExpress.XtraReports.UserDesigner.DesignDockPanelType.ReportExplorer | DevExpress.XtraReports.UserDesigner.DesignDockPanelType.ToolBox
                        | DevExpress.XtraReports.UserDesigner.DesignDockPanelType.GroupAndSort | DevExpress.XtraReports.UserDesigner.DesignDockPanelType.ErrorList);
                }

                // Runs only after the modal designer closes, so the preview picks up any saved
                // template changes.
                xtraUserControlReportPreview.UpdateReport();
            }
            else
            {
                // _report is null when the form was built with the parameterless constructor; without a
                // report there is nothing to design.
                ErrorSink.Instance.ShowInformation("Wygeneruj wybrany raport, aby móc zmienić jego wygląd.");
            }
        }

        /// <summary>
        /// The casts assume the sender is an XRDesignPanel whose report derives from
        /// MyXtraReportBase; any other type throws InvalidCastException.
        /// </summary>
        private void DesignMdiController_DesignPanelLoaded(object sender, DesignerLoadedEventArgs e)
        {
            XRDesignPanel p = (XRDesignPanel)sender;

            // This is the value ShowReportDesigner copied from ReportLayoutFile before opening the
            // designer.
            var rName = ((IReport.MyXtraReportBase)(object)p.Report).XtraReportLayoutFile;

            // Points the designer's Save at the user reports folder under the layout file name, so
            // edits land in the user's copy.
            p.FileName = Path.Combine(ReportHelper.GetUserReportsPath(), rName);
        }

        private void ShowReportDialog(IReport.IReport r)
        {
            // The window title carries the report's name.
            this.Text = string.Format("Podgląd raportu - {0}", r.ReportName);

            // The report is generated before ShowDialog, because ShowDialog blocks until the
            // window closes.
            xtraUserControlReportPreview.GenerateReport(r);

            // The dialog result is discarded, and the method returns only after the user closes
            // the window.
            base.ShowDialog();
        }

        /// <summary>
        /// This is the only in-form route to the designer.
        /// </summary>
        private void barButtonItemEdutujSzablon_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowReportDesigner();
        }

        /// <summary>
        /// Releases designer-created components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup, with texts, layout and glyphs read from the form's resources;
        /// MaxItemId 2 sits above the ids 0 and 1 given to the expand/collapse item and the edit
        /// button, and the window opens maximized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormReportPreview));
            this.xtraUserControlReportPreview = new XtraUserControlReportPreview();
            this.ribbonControlMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemEdutujSzablon = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageRaport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupUstawieniaRaportu = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraUserControlReportPreview
            // 
            resources.ApplyResources(this.xtraUserControlReportPreview, "xtraUserControlReportPreview");
            this.xtraUserControlReportPreview.Name = "xtraUserControlReportPreview";
            // 
            // ribbonControlMain
            // 
            this.ribbonControlMain.ExpandCollapseItem.Id = 0;
            this.ribbonControlMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControlMain.ExpandCollapseItem,
            this.barButtonItemEdutujSzablon});
            resources.ApplyResources(this.ribbonControlMain, "ribbonControlMain");
            this.ribbonControlMain.MaxItemId = 2;
            this.ribbonControlMain.Name = "ribbonControlMain";
            this.ribbonControlMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageRaport});
            this.ribbonControlMain.ShowToolbarCustomizeItem = false;
            this.ribbonControlMain.Toolbar.ShowCustomizeItem = false;
            // 
            // barButtonItemEdutujSzablon
            // 
            resources.ApplyResources(this.barButtonItemEdutujSzablon, "barButtonItemEdutujSzablon");
            this.barButtonItemEdutujSzablon.Id = 1;
            this.barButtonItemEdutujSzablon.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemEdutujSzablon.LargeGlyph")));
            this.barButtonItemEdutujSzablon.LargeGlyphDisabled = ((System.Drawing.Image)(resources.GetObject("barButtonItemEdutujSzablon.LargeGlyphDisabled")));
            this.barButtonItemEdutujSzablon.Name = "barButtonItemEdutujSzablon";
            this.barButtonItemEdutujSzablon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonItemEdutujSzablon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdutujSzablon_ItemClick);
            // 
            // ribbonPageRaport
            // 
            this.ribbonPageRaport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupUstawieniaRaportu});
            this.ribbonPageRaport.Name = "ribbonPageRaport";
            resources.ApplyResources(this.ribbonPageRaport, "ribbonPageRaport");
            // 
            // ribbonPageGroupUstawieniaRaportu
            // 
            this.ribbonPageGroupUstawieniaRaportu.ItemLinks.Add(this.barButtonItemEdutujSzablon);
            this.ribbonPageGroupUstawieniaRaportu.Name = "ribbonPageGroupUstawieniaRaportu";
            this.ribbonPageGroupUstawieniaRaportu.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupUstawieniaRaportu, "ribbonPageGroupUstawieniaRaportu");
            // 
            // XtraFormReportPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraUserControlReportPreview);
            this.Controls.Add(this.ribbonControlMain);
            this.Name = "XtraFormReportPreview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.XtraFormReportPreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
