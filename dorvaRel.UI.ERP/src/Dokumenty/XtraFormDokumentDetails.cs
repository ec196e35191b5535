/*
 * Hosts the document editor control in an OK/Cancel dialog with a checked list of follow-up
 * actions, and fills the edited document from clipboard text or from e-invoice XML read from a
 * file or downloaded from KSeF. SetReadOnly stores a flag that the Load handler reads, together
 * with the document type code, to decide which fill and import buttons appear. OK saves through
 * the editor control, FormClosing asks before closing an editable form without saving, and
 * OnClosed then may build the XML image and a PDF, depending on the settings. The static print and
 * export methods build a report from the stored document by id, picking a layout and a data model
 * by type code. Every import suspends binding, runs an importer on the current Item, then resumes
 * binding and reloads the editor.
 */
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Base.Classes;
using dorvaRel.Base.Helpers;
using dorvaRel.Configuration;
using JetBrains.Annotations;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Imports;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Magazyn;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.Reports;
using IReport;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.Services.KSeF;
using dorvaRel.UI.ERP.Magazyn;
using Path = System.IO.Path;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;

namespace dorvaRel.UI.ERP.Dokumenty
{
    /// <summary>
    /// Dialog around xtraUserControlDokumentDetails, whose Item supplies the type code, id and XML
    /// image that the handlers below read at the time they run.
    /// </summary>
    [UsedImplicitly]
    public class XtraFormDokumentDetails : MyXtraForm
    {
        /// <summary>
        /// The values are the keys of the items in checkedComboBoxEditAkcje. Each is wrapped in
        /// angle brackets so that a substring test on the joined EditValue cannot confuse one key
        /// with another, e.g. "&lt;PRINT&gt;" does not occur inside "&lt;PRINT_PREVIEW&gt;".
        /// </summary>
        public class DokumentActionsDefinitions
        {
            // AKCJE DO WYKONANIA

            public const string PRINT = "<PRINT>";  // drukuj
            /// <summary>
            /// This class acts on MAG and EXPORT_FA itself by passing them to SaveData; the other
            /// keys are only reported through GetDokumentActions.
            /// </summary>
            public const string PRINT_PREVIEW = "<PRINT_PREVIEW>";  // pokaż podgląd wydruku
            public const string EXPORT_PDF = "<EXPORT_PDF>"; // eksportuj do PDF i wyświetl ten plik
            public const string EXPORT_FA = "<EXPORT_FA>"; // eksportuj e-Faktura
            /// <summary>
            /// MAG is the only key that SetReadOnly disables, through DisableEditActions.
            /// </summary>
            public const string MAG = "<MAG>";  // wywołaj skutek - dotyczy tylko dokumentów, które mają skutek magazynowy
            /// <summary>
            /// The three accounting keys are never acted on inside this class.
            /// </summary>
            public const string KSIEGOWOSC_KPIR = "<KSIEGOWOSC_KPIR>";  // zaksięguj w KPIR
            public const string KSIEGOWOSC_EWP = "<KSIEGOWOSC_EWP>";  // zaksięguj w EWP
            public const string KSIEGOWOSC_VAT = "<KSIEGOWOSC_VAT>";  // wpisz do rejestru VAT
        }

        /// <summary>
        /// A snapshot of which items in checkedComboBoxEditAkcje were checked when
        /// GetDokumentActions was called.
        /// </summary>
        public class DokumentActions
        {
            /// <summary>
            /// Each flag is fixed when GetDokumentActions builds the instance; checking or
            /// unchecking items afterwards does not change an existing instance.
            /// </summary>
            public bool ActionPrint { get; set; }
            public bool ActionPrintPreview { get; set; }
            public bool ActionExportPDF { get; set; }
            public bool ActionExportFA { get; set; }
            public bool ActionMagazyn { get; set; }
            public bool ActionKsiegowoscKPIR { get; set; }
            public bool ActionKsiegowoscEWP { get; set; }
            public bool ActionKsiegowoscVAT { get; set; }
        }

        // FIELDS

        private bool _readOnly;

        /// <summary>
        /// Owns the popup menu and the bar manager created with it, and is disposed in
        /// Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// The designer gives it a blank DokumentDetails with Id -1 as Item.
        /// </summary>
        private XtraUserControlDokumentDetails xtraUserControlDokumentDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAkcje;
        /// <summary>
        /// Its item values are the bracketed DokumentActionsDefinitions keys, so Properties.Items
        /// can be indexed by a key to reach one item.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditAkcje;
        /// <summary>
        /// Shown by the Load handler only for the sales and pro-forma types listed there.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonSzybkaFaktura;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSzybkaFaktura;
        /// <summary>
        /// Its drop-down is popupMenuImport, which holds the file import and the KSeF import items.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton dropDownButtonImport;
        private DevExpress.XtraBars.PopupMenu popupMenuImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportujZPlikuFA3;
        /// <summary>
        /// Needed by popupMenuImport; no bar is docked, so its four dock controls are sized zero
        /// across.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportujZKSeF;
        private DevExpress.XtraEditors.SimpleButton simpleButtonWizualizacjaEFaktury;
        /// <summary>
        /// Hidden in the designer; only the two e-invoice import handlers make it visible, after a
        /// successful import.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWizualizacjaEFaktury;

        // CONSTRUCTORS

        public XtraFormDokumentDetails()
        {
            // Builds the controls, assigns the blank document and wires the handlers; nothing here
            // reads _readOnly.
            InitializeComponent();
        }

        // PROPERTIES

        public XtraUserControlDokumentDetails XtraUserControlDokumentDetails => xtraUserControlDokumentDetails;

        // EVENT HANDLERS

        private void XtraFormDokumentDetails_Load(object sender, EventArgs e)
        {
            // The clipboard fill is offered only for these sales and pro-forma types, and only
            // when the form is editable.
            if (XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FVS"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FS"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "PVS"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "PRO"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "PROV")
            {
                // For example, an FS document on an editable form shows the clipboard button,
                // while the same document opened read-only hides it.
                if (!_readOnly)
                {
                    layoutControlItemSzybkaFaktura.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    layoutControlItemSzybkaFaktura.Visibility = LayoutVisibility.Never;
                }
            }
            else
            {
                // Types outside the list, such as FVZ, hide the button whatever _readOnly holds.
                layoutControlItemSzybkaFaktura.Visibility = LayoutVisibility.Never;
            }

            // The e-invoice import is offered only for these types, and only when the form is
            // editable.
            if (XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FVS"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FVZ"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FVSK"
                || XtraUserControlDokumentDetails.Item.TypDokumentuKod == "FVZK")
            {
                // For example, FVZ on an editable form shows Importuj, while PRO never does, even
                // when editable.
                if (!_readOnly)
                {
                    layoutControlItemImport.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    layoutControlItemImport.Visibility = LayoutVisibility.Never;
                }
            }
            else
            {
                // A type missing from this list keeps the import menu hidden in every case.
                layoutControlItemImport.Visibility = LayoutVisibility.Never;
            }
        }

        // PUBLIC METHODS

        public DokumentActions GetDokumentActions()
        {
            // EditValue is the checked keys joined into one string, or null when nothing is set,
            // which is read as "". The Contains test works only because every key is bracketed, so
            // keys must stay unique and keep their brackets.
            return new DokumentActions
            {
                ActionPrint = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.PRINT),
                ActionPrintPreview = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.PRINT_PREVIEW),
                ActionExportPDF = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.EXPORT_PDF),
                ActionExportFA = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.EXPORT_FA),
                ActionMagazyn = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.MAG),
                ActionKsiegowoscKPIR = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.KSIEGOWOSC_KPIR),
                ActionKsiegowoscEWP = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.KSIEGOWOSC_EWP),
                ActionKsiegowoscVAT = (checkedComboBoxEditAkcje.EditValue as string ?? "").Contains(DokumentActionsDefinitions.KSIEGOWOSC_VAT)
            };
        }

        /// <summary>
        /// _readOnly is stored first because the Load handler reads it later to decide whether the
        /// clipboard and import buttons appear. Calling SetReadOnly after the form has loaded does
        /// not hide those buttons again.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;

            // IsReadOnly, which the OK and closing handlers check, belongs to the base class and
            // is separate from the _readOnly field stored above.
            base.SetReadOnly(readOnly);

            // Only MAG is disabled here. The print, export and accounting items stay selectable on
            // a read-only document.
            if (readOnly)
            {
                // wyłączam akcje, które zmieniają coś w dokumencie
                DisableEditActions();
            }

            // SetReadOnly(false) does not re-enable a MAG item that was disabled before;
            // DisableEnableActions with MAG and true does that.
            xtraUserControlDokumentDetails.SetReadOnly(readOnly);
        }

        /// <summary>
        /// The base class handles the action first, and then the enabled state is mirrored onto the
        /// matching combo item.
        /// </summary>
        public override void DisableEnableActions(string actionName, bool enabled)
        {
            base.DisableEnableActions(actionName, enabled);

            // The item is looked up by its key, so actionName must be one of the
            // DokumentActionsDefinitions values.
            checkedComboBoxEditAkcje.Properties.Items[actionName].Enabled = enabled;
        }

        /// <summary>
        /// Called only from SetReadOnly, and only when readOnly is true.
        /// </summary>
        private void DisableEditActions()
        {
            checkedComboBoxEditAkcje.Properties.Items[DokumentActionsDefinitions.MAG].Enabled = false;
        }

        /// <summary>
        /// On an editable form the dialog closes only after SaveData succeeds; the finally block
        /// resets the cursor whether SaveData returns true, returns false or throws.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            if (!IsReadOnly)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // The actions are read at the moment OK is pressed, before saving.
                    var actions = GetDokumentActions();
                    // Only the warehouse effect and the e-invoice export flags are handed to
                    // SaveData. The form stays open when SaveData returns false, so the user can
                    // correct the data.
                    if (xtraUserControlDokumentDetails.SaveData(actions.ActionMagazyn, actions.ActionExportFA))
                    {
                        // Setting OK before Close means FormClosing shows no prompt and OnClosed
                        // may go on to build the images.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                finally
                {
                    Cursor = Cursors.Arrow;
                }
            }
            else
            {
                // A read-only document has nothing to save, so OK just closes the dialog.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The result is set to Cancel before Close, so on an editable form FormClosing asks for
        /// confirmation.
        /// </summary>
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void XtraFormDokumentDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when the result is Cancel, which covers the Cancel button
            // and closing the window by other means. No is the default button, so pressing Enter
            // keeps the form open.
            if (!IsReadOnly
                && DialogResult == DialogResult.Cancel
                && XtraMessageBox.Show("Czy na pewno chcesz zamknąć dokument bez zapisywania?", dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                // Cancelling the close keeps the form open together with its unsaved edits.
                e.Cancel = true;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Both images are made after the dialog has closed, and only when the dialog ended
            // with OK on an editable document, i.e. after a successful save.
            base.OnClosed(e);

            // Each method checks its own settings flag, so either image, both or neither may be
            // produced; the XML image is attempted first.
            GenerujObrazEFaktury();
            GenerujObrazDokumentuPDF();
        }

        /// <summary>
        /// This and the methods below build the report from the stored document by id, so unsaved
        /// changes on the form are not included.
        /// </summary>
        public static void Print(int dokId, bool duplikat = false)
        {
            var report = PrzygotujRaportDlaDokumentu(dokId, duplikat);
            if (report != null)
            {
                // The print goes through the preview helper directly, without opening the preview
                // window.
                XtraFormReportPreview.Print(report);
            }
        }

        public static void ExportPDF(int dokId, bool duplikat = false)
        {
            var report = PrzygotujRaportDlaDokumentu(dokId, duplikat);
            if (report != null)
            {
                // No path is passed, so the preview helper decides where the file is written.
                XtraFormReportPreview.ExportToPDF(report);
            }
        }

        public static void ExportPDF(int dokId, bool duplikat = false, string path = "")
        {
            var report = PrzygotujRaportDlaDokumentu(dokId, duplikat);
            if (report != null)
            {
                // The path is passed on as given; GenerujObrazDokumentuPDF passes the folder from
                // the settings.
                XtraFormReportPreview.ExportToPDF(report, path);
            }
        }

        /// <summary>
        /// Delegates to the editor control's static exporter; no report is built here.
        /// </summary>
        public static void ExportXMLKSeFFA(int dokId)
        {
            XtraUserControlDokumentDetails.ExportXMLKSeFFA(dokId);
        }

        /// <summary>
        /// Called only from OnClosed; it reads Item from the embedded editor after the form has
        /// closed.
        /// </summary>
        private void GenerujObrazEFaktury()
        {
            // DialogResult can still be read after Close, which lets these checks run from
            // OnClosed.
            if (DialogResult == DialogResult.OK
                && !IsReadOnly
                && (ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings.GenerujObrazEFaktury))
            {
                var dok = xtraUserControlDokumentDetails.Item;
                // An XML image is generated only for FVS and FVSK, and only when the document does
                // not have one yet, so an imported or earlier image is never overwritten. The
                // generated image is stored with the document.
                if (dok.TypDokumentuKod == "FVS" || dok.TypDokumentuKod == "FVSK")
                {
                    // e-Faktura
                    if (string.IsNullOrEmpty(dok.ObrazXMLKSeF))
                    {
                        var obrazXML = "";
                        // The image is generated by the document id, so it comes from the stored
                        // data rather than from the form's editors.
                        XtraUserControlDokumentDetails.GenerateXMLKSeFFA(xtraUserControlDokumentDetails.Item.Id, out obrazXML, "0");
                    }
                }
            }
        }

        /// <summary>
        /// The type list is split on commas without trimming, so its entries must be written
        /// without spaces; with "FVS, FS" the second entry is " FS" and matches no type code.
        /// </summary>
        private void GenerujObrazDokumentuPDF()
        {
            if (DialogResult == DialogResult.OK
                && !IsReadOnly
                && (ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings.GenerujObrazDokumentu)
                && (ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings.GenerujObrazDokumentuTypyDokumentow.Split(',').Contains(xtraUserControlDokumentDetails.Item.TypDokumentuKod)))
            {
                // The file goes to the folder from the settings rather than through a save dialog.
                // Duplicate is always false here.
                ExportPDF(xtraUserControlDokumentDetails.Item.Id, false, ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings.GenerujObrazDokumentuSciezka);
            }
        }

        /// <summary>
        /// Opens the preview window instead of printing; duplikat affects only the report data and
        /// the document name.
        /// </summary>
        public static void OpenPrintPreviewDialog(int dokId, bool duplikat = false)
        {
            var report = PrzygotujRaportDlaDokumentu(dokId, duplikat);
            if (report != null)
            {
                XtraFormReportPreview.OpenForm(report);
            }
        }

        // PRIVATE METHODS

        private static IReport.IReport PrzygotujRaportDlaDokumentu(int id, bool duplikat = false)
        {
            // The document is read again from the repository, so the report shows what has been
            // saved.
            var dok = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(id);
            // The company data is taken for the date the document was issued. When that date is
            // missing, today's date is used.
            var firma = dorvaRelRepository.Instance.SystemRep.GetDaneFirmyByDate(dok.DataWystawieniaDokumentu ?? DateTime.Today);

            // gdy nie znaleziono danych firmy w rej. firm to tworzę pustą wersję z ustawień programu
            if (firma == null)
            {
                // These fields come from the program settings. A missing NIP or EU NIP becomes an
                // empty string, and all other DaneFirmy fields keep their defaults.
                var ms = AppConfiguration.Instance.MojaFirmaSettings;
                firma = new DaneFirmy
                {
                    NazwaFirmy = ms.Nazwa,
                    NIPEU = ms.NIPEU ?? "",
                    NIP = ms.NIP ?? "",
                    DaneAdresowe = ms.AdresDoFaktury,
                    RachunekBankowy = ms.RachunekBankowy
                };
            }

            // Each branch picks a layout class and a data model by type code and gives the factory
            // the internal document number.
            IReport.IReport report = null;
            // Type codes are compared exactly and case-sensitively, so for example "fvs" reaches
            // no branch.
            if (dok.TypDokumentuKod == "FVS")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFVS), dok.NumerWewnetrzny);
                // Only FVS and FVSK pass the print settings to LoadData.
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaVAT().CreateFromDocumentDetails(dok, firma, duplikat), ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings);
            }
            else if (dok.TypDokumentuKod == "FVSK")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFVSK), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaFVSK().CreateFromDocumentDetails(dok, firma, duplikat), ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings);
            }
            else if (dok.TypDokumentuKod == "FVZ")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFVZ), dok.NumerWewnetrzny);
                // FVZ uses the same ReportFakturaVAT model as FVS, but its own layout and no print
                // settings.
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaVAT().CreateFromDocumentDetails(dok, firma, duplikat));
            }
            else if (dok.TypDokumentuKod == "FVZK")
            {
                // FVZK uses the FVSK report layout, and FZK below uses the FSK layout. For FVZK,
                // FZK, PROV and PRO the duplikat flag is ignored and false is always passed.
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFVSK), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaFVSK().CreateFromDocumentDetails(dok, firma, false));
            }
            else if (dok.TypDokumentuKod == "FS")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFS), dok.NumerWewnetrzny);
                // FS, FZ and PRO share the ReportFaktura model; FVS, FVZ, PVS and PROV share
                // ReportFakturaVAT.
                report.Report.LoadData(new ORM.Models.Reports.ReportFaktura().CreateFromDocumentDetails(dok, firma, duplikat));
            }
            else if (dok.TypDokumentuKod == "FSK")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFSK), dok.NumerWewnetrzny);
                // FSK and FZK share both the FSK layout and the ReportFakturaFSK model.
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaFSK().CreateFromDocumentDetails(dok, firma, duplikat));
            }
            else if (dok.TypDokumentuKod == "FZ")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFZ), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFaktura().CreateFromDocumentDetails(dok, firma, duplikat));
            }
            else if (dok.TypDokumentuKod == "FZK")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFSK), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaFSK().CreateFromDocumentDetails(dok, firma, false));
            }
            else if (dok.TypDokumentuKod == "PVS")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaPVS), dok.NumerWewnetrzny);
                // PVS has its own layout but the same data model as FVS.
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaVAT().CreateFromDocumentDetails(dok, firma, duplikat));
            }
            else if (dok.TypDokumentuKod == "PROV")
            {
                // PROV uses the FVSP layout and PRO below uses the FSP layout.
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFVSP), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFakturaVAT().CreateFromDocumentDetails(dok, firma, false));
            }
            else if (dok.TypDokumentuKod == "PRO")
            {
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportFakturaFSP), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportFaktura().CreateFromDocumentDetails(dok, firma, false));
            }
            else if (dok.TypDokumentuKod == "NW")
            {
                // NW is the only branch whose model takes no duplicate argument.
                report = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportNotaWewnetrzna), dok.NumerWewnetrzny);
                report.Report.LoadData(new ORM.Models.Reports.ReportNotaWewnetrzna().CreateFromDocumentDetails(dok, firma));
            }

            // A type not listed above leaves report null, and every caller then does nothing.
            if (report != null)
            {
                // The suffix depends only on duplikat, so for FZK or NW with duplikat true the
                // data is built without the duplicate flag, yet the name still gets "_duplikat_"
                // and the date.
                if (duplikat)
                {
                    // The file name gets the suffix "_duplikat_" followed by today's date as
                    // yyyyMMdd.
                    report.DocumentName += "_duplikat_" + DateTime.Today.ToString("yyyyMMdd");
                }
            }

            return report;
        }
        
        /// <summary>
        /// Static, so it can show any XML image string; it transforms the XML with the KSeF style
        /// sheet and opens the result in a browser window.
        /// </summary>
        public static void PokazOknoWizualizacjiEFaktury(string obrazXMLKSeF)
        {
            // Parsing happens before any window opens, so malformed XML throws without showing a
            // preview.
            var doc = new System.Xml.XmlDocument();
            // LoadXml throws when the text is not well-formed XML. The caller only checks that the
            // string is not empty.
            doc.LoadXml(obrazXMLKSeF);
            string xslPath = System.IO.Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "KSeF", "styl.xsl");
            // The transformed output is the HTML string passed to the browser window.
            string transformed = XMLExporter.TransformXML(doc, xslPath, true, System.Text.Encoding.UTF8);

            // Unless CEF mode is selected without WebView2, WebView2 is used. Only the WebView2
            // window also receives the indented source XML; the CEF window shows only the HTML
            // from the XSL transform.
            if (AppConfiguration.IsCEFMode == false || AppConfiguration.IsWebView2Mode == true)
            {
                var f = new XtraFormDokumentFAPreviewWebView2();
                // Show is modeless, so the method returns without waiting for the user to close
                // the window.
                f.Show();
                f.XtraUserControlWebBrowserWebView2.WebBrowserConsumer.NavigateToString(transformed);
                
                // The pretty-printed text is built from the original XML string, not from the
                // transformed HTML.
                var prettyStr = dorvaRel.Base.Helpers.TextExt.XMLPrettyPrint(System.Text.Encoding.UTF8.GetBytes(obrazXMLKSeF), false);
                f.LoadXML(System.Text.Encoding.UTF8.GetBytes(prettyStr));
            }
            else
            {
                var f = new XtraFormDokumentFAPreviewCEF();
                f.Show();
                // The CEF window gets the HTML only, through NavigateToString2.
                f.XtraUserControlWebBrowserCEF.WebBrowserConsumer.NavigateToString2(transformed);
            }
        }

        /// <summary>
        /// Fills the current document from clipboard text, with defaults taken from the settings
        /// for the cash method flag, the invoice marking, the price list and the warehouse.
        /// </summary>
        private void simpleButtonSzybkaFaktura_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                var text = Clipboard.GetText();

                // IsMatch is checked before any dictionary is read or binding is suspended, so
                // text that does not match leaves the document unchanged.
                if (DokumentImportSzybkaFaktura.IsMatch(text))
                {
                    var d = xtraUserControlDokumentDetails.Item;
                    var typDok = xtraUserControlDokumentDetails.Item.TypDokumentuId;
                    var typDokKod = xtraUserControlDokumentDetails.Item.TypDokumentuKod;
                    // Stays false when the MetodaKasowa setting is null.
                    var metodaKasowa = false;
                    if (ConfigurationManager.Instance.ProfilFirmySettings.MetodaKasowa != null)
                    {
                        metodaKasowa = ConfigurationManager.Instance.ProfilFirmySettings.MetodaKasowa.Value;
                    }

                    // The dictionaries are read before the try block, so an exception from
                    // SingleOrDefault ends the handler before binding is suspended.
                    var zest = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OZNACZENIA_FAKTUR");
                    // SingleOrDefault gives null when no dictionary entry has the configured code,
                    // and throws when more than one does. The same applies to the price list and
                    // warehouse below.
                    var oznaczenieDomyslneId = zest.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.OznaczenieKodSprzedaz).Select(s => s.Id).SingleOrDefault();
                    var ceny = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("CENNIKI");
                    var cennikDomyslnyId = ceny.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.CennikKodSprzedaz).Select(s => s.Id).SingleOrDefault();
                    var mags = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY");
                    var magazynDomyslnyId = mags.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.MagazynKodSprzedaz).Select(s => s.Id).SingleOrDefault();

                    try
                    {
                        // Binding is suspended while the importer changes the document. It is
                        // resumed before LoadData and BindData so the new data reaches the
                        // editors, and resumed again in finally so that a failing import does not
                        // leave binding suspended.
                        xtraUserControlDokumentDetails.SuspendBinding();

                        // The importer gets the current Item together with its type id and code.
                        var importer = new DokumentImportSzybkaFaktura(d, typDok, typDokKod);
                        importer.MetodaKasowa = metodaKasowa;
                        importer.OznaczenieDomyslneId = oznaczenieDomyslneId;
                        importer.CennikDomyslnyId = cennikDomyslnyId;
                        importer.MagazynDomyslnyId = magazynDomyslnyId;

                        // The whole clipboard text, already accepted by IsMatch, is parsed here.
                        importer.ImportDokumentFromClipboard(text);

                        xtraUserControlDokumentDetails.ResumeBinding();
                        xtraUserControlDokumentDetails.LoadData(importer.Dokument);
                        // BindData gets true here, while both e-invoice imports pass false.
                        xtraUserControlDokumentDetails.BindData(true);
                    }
                    finally
                    {
                        xtraUserControlDokumentDetails.ResumeBinding();
                    }
                }
                else
                {
                    // The format in this message must match what
                    // DokumentImportSzybkaFaktura.IsMatch accepts.
                    ErrorSink.Instance.ShowInformation("Dane w schowku nie pasują do formatu:\r\nNIP_KONTRAHENTA$$ILOSCxSYMBOL_ASORTYMENTU,...$UWAGI\r\n" +
                                                       "Nie można automatycznie wypełnić dokumentu.");
                }
            }
            else
            {
                // Shown when the clipboard holds no text, for example when only an image was
                // copied.
                ErrorSink.Instance.ShowInformation("Skopiuj tekst do schowka w wymaganym formacie:\r\nNIP_KONTRAHENTA$$ILOSCxSYMBOL_ASORTYMENTU,...$UWAGI\r\n" +
                                                   "aby automatycznie wypełnić dokument.");
            }
        }

        private void dropDownButtonImport_Click(object sender, EventArgs e)
        {
            // Clicking the main part of the button also opens the popup, so both the text and the
            // arrow offer the two import choices.
            dropDownButtonImport.ShowDropDown();
        }

        /// <summary>
        /// Asks for an XML file and, if CanImport accepts it, fills the current document from the
        /// invoice in it; cancelling the file dialog does nothing.
        /// </summary>
        private void barButtonItemImportujZPlikuFA3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The using block disposes the dialog after the import has finished.
            using (var ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = "*.xml|Plik e-Faktury (*.xml)";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    var path = ofd.FileName;

                    // The raw file bytes are turned into text by KSeFService, not by
                    // File.ReadAllText.
                    var xmlStr = KSeFService.ReadFABytesAsString(System.IO.File.ReadAllBytes(path));

                    // The current type id and code go to the importer along with the document.
                    var d = xtraUserControlDokumentDetails.Item;
                    var typDok = xtraUserControlDokumentDetails.Item.TypDokumentuId;
                    var typDokKod = xtraUserControlDokumentDetails.Item.TypDokumentuKod;

                    try
                    {
                        xtraUserControlDokumentDetails.SuspendBinding();

                        // The importer starts from the current Item and the XML text decoded from
                        // the file.
                        var importer = new DokumentImportFA3(d, typDok, typDokKod, xmlStr);
                        var err = "";
                        // CanImport is given the NIP of this company and collects the reasons for
                        // refusal in err. When it returns false, the document is left as it was.
                        if (importer.CanImport(ConfigurationManager.Instance.MojaFirmaSettings.NIP, out err))
                        {
                            importer.Dokument.ImportKSeF = true;
                            importer.Dokument.ObrazXMLKSeF = xmlStr;
                            // The XML text and its hash are stored together, so the hash must be
                            // computed from exactly this string.
                            importer.Dokument.HashObrazuXMLKSeF = KSeFService.WyliczHashObrazuXML(xmlStr);

                            // Starts as null and is filled only when a number is found in the
                            // path.
                            string numerKSeF = null;
                            // The KSeF number is taken from the file path. When no valid number is
                            // found there, NumerKSeF is left unchanged.
                            if (KSeFService.IsValidNumerKSeF(path, ref numerKSeF, false))
                            {
                                importer.Dokument.NumerKSeF = numerKSeF;
                            }

                            // The import runs after the KSeF flag, the XML image, its hash and any
                            // KSeF number have been set on importer.Dokument.
                            importer.ImportFromObrazXML();

                            xtraUserControlDokumentDetails.ResumeBinding();
                            xtraUserControlDokumentDetails.LoadData(importer.Dokument);
                            xtraUserControlDokumentDetails.BindData(false);
                            
                            // The preview button is shown only after a successful import in this
                            // session, because an XML image now exists.
                            layoutControlItemWizualizacjaEFaktury.Visibility = LayoutVisibility.Always;
                        }
                        else
                        {
                            // err holds the reasons collected by CanImport.
                            XtraMessageBox.Show($"Import nie został wykonany.\r\n\r\nWystąpiły błędy przy imporcie:\r\n{err}", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    finally
                    {
                        // Runs whether CanImport accepted the file, refused it or the import
                        // threw.
                        xtraUserControlDokumentDetails.ResumeBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Because the handler is async, the form stays responsive during the download, and the
        /// code after the await continues on the UI thread.
        /// </summary>
        private async void barButtonItemImportujZKSeF_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A cancelled input box returns null, which is turned into "" and then rejected by the
            // number check.
            var input = XtraInputBox.Show(this, $"Podaj numer KSeF e-Faktury:", dorvaRelUI.MainFormAppName, "");
            if (input == null)
            {
                input = "";
            }

            // A separate variable so the validated form of the number can be written back through
            // ref.
            string numerKsef = input;

            // The check also rewrites numerKsef through ref, so the value sent to KSeF can differ
            // from what the user typed.
            if (KSeFService.IsValidNumerKSeF(numerKsef, ref numerKsef, true))
            {
                // pobieram fakturę
                KSeFService.GetInvoiceResult r = await KSeFService.Instance.PobierzFakture(numerKsef);

                // A failed download ends the handler by rethrowing the stored exception when there
                // is one, otherwise a new exception that names the number.
                if (!r.Success)
                {
                    // This handler is async void, so these exceptions go to the UI thread's
                    // exception handling rather than back to a caller. No binding has been
                    // suspended yet when they are thrown.
                    if (r.CatchedException != null)
                        throw r.CatchedException;
                    throw new Exception($"Faktura '{numerKsef}' nie została pobrana z KSeF.");
                }

                // The downloaded XML is used both as the import source and as the stored image.
                string xmlStr = r.ObrazXML;

                // The document is read after the download, so it is the Item the editor holds once
                // the await has finished.
                var d = xtraUserControlDokumentDetails.Item;
                var typDok = xtraUserControlDokumentDetails.Item.TypDokumentuId;
                var typDokKod = xtraUserControlDokumentDetails.Item.TypDokumentuKod;
                try
                {
                    xtraUserControlDokumentDetails.SuspendBinding();

                    // From here on the flow matches the file import, apart from how the KSeF
                    // number is set.
                    var importer = new DokumentImportFA3(d, typDok, typDokKod, xmlStr);
                    string err = "";
                    if (importer.CanImport(ConfigurationManager.Instance.MojaFirmaSettings.NIP, out err))
                    {
                        importer.Dokument.ImportKSeF = true;
                        importer.Dokument.ObrazXMLKSeF = xmlStr;
                        importer.Dokument.HashObrazuXMLKSeF = KSeFService.WyliczHashObrazuXML(xmlStr);
                        // Unlike the file import, the number the user typed and validated is
                        // always stored.
                        importer.Dokument.NumerKSeF = numerKsef;

                        // As in the file import, the fields above are set before
                        // ImportFromObrazXML runs.
                        importer.ImportFromObrazXML();

                        xtraUserControlDokumentDetails.ResumeBinding();
                        xtraUserControlDokumentDetails.LoadData(importer.Dokument);
                        xtraUserControlDokumentDetails.BindData(false);

                        // Shown only when CanImport accepted the downloaded invoice.
                        layoutControlItemWizualizacjaEFaktury.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        XtraMessageBox.Show(
                            $"Import nie został wykonany.\r\n\r\nWystąpiły błędy przy imporcie:\r\n{err}",
                            dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                finally
                {
                    // Runs whether the import succeeded, was refused or threw.
                    xtraUserControlDokumentDetails.ResumeBinding();
                }
            }
            else
            {
                // Any input that fails IsValidNumerKSeF ends here, and KSeF is not contacted.
                ErrorSink.Instance.ShowInformation("Podaj poprawny numer KSeF e-Faktury.");
            }
        }

        /// <summary>
        /// Reads the image from the current Item when clicked, so a document that already had an
        /// image shows it too once the button is visible.
        /// </summary>
        private void simpleButtonWizualizacja_Click(object sender, EventArgs e)
        {
            // The preview opens only when the document holds an XML image. An empty one is ignored
            // without a message.
            string xml = xtraUserControlDokumentDetails.Item.ObrazXMLKSeF;
            if (!string.IsNullOrEmpty(xml))
            {
                PokazOknoWizualizacjiEFaktury(xml);
            }
        }

        /// <summary>
        /// Disposes the container that holds the popup menu and bar manager, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer code: the editor fills the top and a bottom row holds the actions combo and the
        /// clipboard, import, preview, OK and Cancel buttons. It assigns the blank document, fills
        /// the combo with the bracketed keys and their captions, hides the preview item and wires
        /// the Load, FormClosing, Click and ItemClick handlers. The combo keys must stay identical
        /// to the DokumentActionsDefinitions constants for the lookups and the substring tests to
        /// work.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            dorvaRel.ORM.Models.Dokumenty.DokumentDetails dokumentDetails1 = new dorvaRel.ORM.Models.Dokumenty.DokumentDetails();
            dorvaRel.ORM.Models.Ogolne.DaneFirmy daneFirmy1 = new dorvaRel.ORM.Models.Ogolne.DaneFirmy();
            dorvaRel.ORM.Models.Adresy.Adres adres1 = new dorvaRel.ORM.Models.Adresy.Adres();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormDokumentDetails));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonWizualizacjaEFaktury = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonImport = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuImport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemImportujZPlikuFA3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportujZKSeF = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.simpleButtonSzybkaFaktura = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlDokumentDetails = new XtraUserControlDokumentDetails();
            this.checkedComboBoxEditAkcje = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAkcje = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSzybkaFaktura = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWizualizacjaEFaktury = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditAkcje.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAkcje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSzybkaFaktura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWizualizacjaEFaktury)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonWizualizacjaEFaktury);
            this.layoutControlMain.Controls.Add(this.dropDownButtonImport);
            this.layoutControlMain.Controls.Add(this.simpleButtonSzybkaFaktura);
            this.layoutControlMain.Controls.Add(this.simpleButtonCancel);
            this.layoutControlMain.Controls.Add(this.simpleButtonOK);
            this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentDetails);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditAkcje);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(1182, 713);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonWizualizacjaEFaktury
            // 
            this.simpleButtonWizualizacjaEFaktury.Location = new System.Drawing.Point(666, 679);
            this.simpleButtonWizualizacjaEFaktury.Name = "simpleButtonWizualizacjaEFaktury";
            this.simpleButtonWizualizacjaEFaktury.Size = new System.Drawing.Size(140, 27);
            this.simpleButtonWizualizacjaEFaktury.StyleController = this.layoutControlMain;
            this.simpleButtonWizualizacjaEFaktury.TabIndex = 10;
            this.simpleButtonWizualizacjaEFaktury.Text = "Wizualizacja e-Faktury";
            this.simpleButtonWizualizacjaEFaktury.Click += new System.EventHandler(this.simpleButtonWizualizacja_Click);
            // 
            // dropDownButtonImport
            // 
            this.dropDownButtonImport.DropDownControl = this.popupMenuImport;
            this.dropDownButtonImport.Location = new System.Drawing.Point(567, 679);
            this.dropDownButtonImport.Name = "dropDownButtonImport";
            this.dropDownButtonImport.Size = new System.Drawing.Size(93, 27);
            this.dropDownButtonImport.StyleController = this.layoutControlMain;
            this.dropDownButtonImport.TabIndex = 9;
            this.dropDownButtonImport.Text = "Importuj";
            this.dropDownButtonImport.Click += new System.EventHandler(this.dropDownButtonImport_Click);
            // 
            // popupMenuImport
            // 
            this.popupMenuImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportujZPlikuFA3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportujZKSeF)});
            this.popupMenuImport.Manager = this.barManager1;
            this.popupMenuImport.Name = "popupMenuImport";
            // 
            // barButtonItemImportujZPlikuFA3
            // 
            this.barButtonItemImportujZPlikuFA3.Caption = "z pliku e-Faktury (XML FA3)";
            this.barButtonItemImportujZPlikuFA3.Id = 0;
            this.barButtonItemImportujZPlikuFA3.Name = "barButtonItemImportujZPlikuFA3";
            this.barButtonItemImportujZPlikuFA3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportujZPlikuFA3_ItemClick);
            // 
            // barButtonItemImportujZKSeF
            // 
            this.barButtonItemImportujZKSeF.Caption = "z KSeF na podstawie numeru KSeF";
            this.barButtonItemImportujZKSeF.Id = 1;
            this.barButtonItemImportujZKSeF.Name = "barButtonItemImportujZKSeF";
            this.barButtonItemImportujZKSeF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportujZKSeF_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemImportujZPlikuFA3,
            this.barButtonItemImportujZKSeF});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1182, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 713);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1182, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 713);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1182, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 713);
            // 
            // simpleButtonSzybkaFaktura
            // 
            this.simpleButtonSzybkaFaktura.Location = new System.Drawing.Point(387, 679);
            this.simpleButtonSzybkaFaktura.Name = "simpleButtonSzybkaFaktura";
            this.simpleButtonSzybkaFaktura.Size = new System.Drawing.Size(174, 27);
            this.simpleButtonSzybkaFaktura.StyleController = this.layoutControlMain;
            this.simpleButtonSzybkaFaktura.TabIndex = 8;
            this.simpleButtonSzybkaFaktura.Text = "Wprowadź dane ze schowka";
            this.simpleButtonSzybkaFaktura.Click += new System.EventHandler(this.simpleButtonSzybkaFaktura_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.CausesValidation = false;
            this.simpleButtonCancel.Location = new System.Drawing.Point(1030, 679);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(145, 27);
            this.simpleButtonCancel.StyleController = this.layoutControlMain;
            this.simpleButtonCancel.TabIndex = 6;
            this.simpleButtonCancel.Text = "Anuluj";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(868, 679);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(156, 27);
            this.simpleButtonOK.StyleController = this.layoutControlMain;
            this.simpleButtonOK.TabIndex = 5;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // xtraUserControlDokumentDetails
            // 
            dokumentDetails1.AdnotacjaPrawna = null;
            daneFirmy1.BankNazwa = null;
            daneFirmy1.BankSWIFT = null;
            daneFirmy1.DaneAdresowe = null;
            daneFirmy1.DataDo = null;
            daneFirmy1.DataOd = new System.DateTime(((long)(0)));
            daneFirmy1.DataUrodzenia = null;
            daneFirmy1.Email = null;
            adres1.AdresLinia1 = "";
            adres1.AdresLinia2 = "";
            adres1.AdresUprLinia1 = "";
            adres1.AdresUprLinia2 = "";
            adres1.Gmina = "";
            adres1.Id = -1;
            adres1.KodPocztowy = "";
            adres1.Miejscowosc = "";
            adres1.NumerDomu = "";
            adres1.NumerLokalu = "";
            adres1.PanstwoId = null;
            adres1.PanstwoKod = null;
            adres1.Poczta = "";
            adres1.Powiat = "";
            adres1.Ulica = "";
            adres1.Uproszczony = false;
            adres1.Wojewodztwo = "";
            daneFirmy1.FirmaAdres = adres1;
            daneFirmy1.FirmaAdresId = null;
            daneFirmy1.Id = -1;
            daneFirmy1.Imie = null;
            daneFirmy1.NazwaFirmy = null;
            daneFirmy1.Nazwisko = null;
            daneFirmy1.NIP = null;
            daneFirmy1.NIPEU = null;
            daneFirmy1.NrEORI = null;
            daneFirmy1.RachunekBankowy = null;
            daneFirmy1.REGON = null;
            daneFirmy1.Telefon = null;
            daneFirmy1.UrzadSkarbowyId = null;
            dokumentDetails1.DaneFirmy = daneFirmy1;
            dokumentDetails1.DaneFirmyId = null;
            dokumentDetails1.DataOperacjiGospodarczej = null;
            dokumentDetails1.DataWystawieniaDokumentu = null;
            dokumentDetails1.DataWytworzenia = "2026-01-25T18:35:33.3833896+01:00";
            dokumentDetails1.DataZaplaty = null;
            dokumentDetails1.DokumentKorygowanyDataWystawienia = null;
            dokumentDetails1.DokumentKorygowanyId = null;
            dokumentDetails1.DokumentKorygowanyNumer = null;
            dokumentDetails1.DokumentKorygowanyNumerKSeF = null;
            dokumentDetails1.DokumentPowiazanyId = null;
            dokumentDetails1.FormaPlatnosci = null;
            dokumentDetails1.FormaPlatnosciId = null;
            dokumentDetails1.HashBlednegoObrazuXMLKSeF = null;
            dokumentDetails1.HashObrazuXMLKSeF = null;
            dokumentDetails1.Id = -1;
            dokumentDetails1.ImportKSeF = false;
            dokumentDetails1.IsClone = false;
            dokumentDetails1.KontrahentAdres = null;
            dokumentDetails1.KontrahentAdresId = null;
            dokumentDetails1.KontrahentId = null;
            dokumentDetails1.KontrahentImie = null;
            dokumentDetails1.KontrahentNazwa = null;
            dokumentDetails1.KontrahentNazwisko = null;
            dokumentDetails1.KontrahentNip = null;
            dokumentDetails1.KontrahentNipEU = null;
            dokumentDetails1.KontrahentNipTyp = null;
            dokumentDetails1.KontrahentRola = "N";
            dokumentDetails1.KsiegujNaPozycji = null;
            dokumentDetails1.LiczOdCenBrutto = null;
            dokumentDetails1.MetodaKasowa = false;
            dokumentDetails1.MiejsceWystawieniaDokumentu = null;
            dokumentDetails1.MPP = false;
            dokumentDetails1.NieOdliczajVAT = null;
            dokumentDetails1.NiePodlegaKsiegowaniu = null;
            dokumentDetails1.NumerKSeF = null;
            dokumentDetails1.NumerRefDokKSeF = null;
            dokumentDetails1.NumerRefSesjiKSeF = null;
            dokumentDetails1.NumerWewnetrzny = null;
            dokumentDetails1.NumerWewnetrznyNumer = null;
            dokumentDetails1.NumerWewnetrznyPrefix = null;
            dokumentDetails1.NumerWewnetrznySuffix = null;
            dokumentDetails1.NumerZewnetrzny = null;
            dokumentDetails1.ObrazXMLKSeF = null;
            dokumentDetails1.Odebral = null;
            dokumentDetails1.OdwrotneObciazenie = false;
            dokumentDetails1.OznaczenieFakturyId = null;
            dokumentDetails1.ProceduraMarzy = null;
            dokumentDetails1.PrzyczynaKorekty = null;
            dokumentDetails1.RodzajOperacjiGospodarczej = null;
            dokumentDetails1.RodzajOperacjiGospodarczejId = null;
            dokumentDetails1.Samofakturowanie = false;
            dokumentDetails1.SkutekMagazynowy = false;
            dokumentDetails1.SrodowiskoKSeF = null;
            dokumentDetails1.StatusKSeF = null;
            dokumentDetails1.TerminPlatnosci = null;
            dokumentDetails1.TrybOfflineKSeF = null;
            dokumentDetails1.TypDokumentuId = 46;
            dokumentDetails1.TypDokumentuKod = null;
            dokumentDetails1.TytulDokumentu = null;
            dokumentDetails1.Uwagi = null;
            dokumentDetails1.WalutaSymbol = "PLN";
            dokumentDetails1.WartoscBrutto = new decimal(new int[] {
            0,
            0,
            0,
            0});
            dokumentDetails1.WartoscNetto = new decimal(new int[] {
            0,
            0,
            0,
            0});
            dokumentDetails1.Wystawil = null;
            dokumentDetails1.Zaplacono = false;
            dokumentDetails1.ZaplaconoKwota = null;
            dokumentDetails1.ZwolnienieVAT = false;
            this.xtraUserControlDokumentDetails.Item = dokumentDetails1;
            this.xtraUserControlDokumentDetails.Location = new System.Drawing.Point(7, 7);
            this.xtraUserControlDokumentDetails.Name = "xtraUserControlDokumentDetails";
            this.xtraUserControlDokumentDetails.Size = new System.Drawing.Size(1168, 666);
            this.xtraUserControlDokumentDetails.TabIndex = 4;
            // 
            // checkedComboBoxEditAkcje
            // 
            this.checkedComboBoxEditAkcje.EditValue = "";
            this.checkedComboBoxEditAkcje.Location = new System.Drawing.Point(123, 679);
            this.checkedComboBoxEditAkcje.Name = "checkedComboBoxEditAkcje";
            this.checkedComboBoxEditAkcje.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditAkcje.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<PRINT>", "Drukuj"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<PRINT_PREVIEW>", "Podgląd wydruku"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<EXPORT_PDF>", "Zapisz jako PDF"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<EXPORT_FA>", "Zapisz jako e-Fakturę (XML FA)"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<MAG>", "Wywołaj skutek magazynowy"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<KSIEGOWOSC_KPIR>", "Zaksięguj w KPIR"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<KSIEGOWOSC_EWP>", "Zaksięguj w ew. przychodów"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("<KSIEGOWOSC_VAT>", "Wpisz do rejestru VAT")});
            this.checkedComboBoxEditAkcje.Properties.SelectAllItemVisible = false;
            this.checkedComboBoxEditAkcje.Size = new System.Drawing.Size(258, 22);
            this.checkedComboBoxEditAkcje.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditAkcje.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemOK,
            this.layoutControlItemCancel,
            this.layoutControlItemAkcje,
            this.layoutControlItemSzybkaFaktura,
            this.emptySpaceItem1,
            this.layoutControlItemImport,
            this.layoutControlItemWizualizacjaEFaktury});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1182, 713);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraUserControlDokumentDetails;
            this.layoutControlItem1.CustomizationFormText = "Szczegóły faktury";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1174, 672);
            this.layoutControlItem1.Text = "Szczegóły faktury";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemOK
            // 
            this.layoutControlItemOK.Control = this.simpleButtonOK;
            this.layoutControlItemOK.CustomizationFormText = "OK";
            this.layoutControlItemOK.Location = new System.Drawing.Point(861, 672);
            this.layoutControlItemOK.Name = "layoutControlItemOK";
            this.layoutControlItemOK.Size = new System.Drawing.Size(162, 33);
            this.layoutControlItemOK.Text = "OK";
            this.layoutControlItemOK.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOK.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.CustomizationFormText = "Anuluj";
            this.layoutControlItemCancel.Location = new System.Drawing.Point(1023, 672);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(151, 33);
            this.layoutControlItemCancel.Text = "Anuluj";
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            // 
            // layoutControlItemAkcje
            // 
            this.layoutControlItemAkcje.Control = this.checkedComboBoxEditAkcje;
            this.layoutControlItemAkcje.Location = new System.Drawing.Point(0, 672);
            this.layoutControlItemAkcje.Name = "layoutControlItemAkcje";
            this.layoutControlItemAkcje.Size = new System.Drawing.Size(380, 33);
            this.layoutControlItemAkcje.Text = "Akcje do wykonania";
            this.layoutControlItemAkcje.TextSize = new System.Drawing.Size(113, 16);
            // 
            // layoutControlItemSzybkaFaktura
            // 
            this.layoutControlItemSzybkaFaktura.Control = this.simpleButtonSzybkaFaktura;
            this.layoutControlItemSzybkaFaktura.Location = new System.Drawing.Point(380, 672);
            this.layoutControlItemSzybkaFaktura.Name = "layoutControlItemSzybkaFaktura";
            this.layoutControlItemSzybkaFaktura.Size = new System.Drawing.Size(180, 33);
            this.layoutControlItemSzybkaFaktura.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSzybkaFaktura.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(805, 672);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(56, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemImport
            // 
            this.layoutControlItemImport.Control = this.dropDownButtonImport;
            this.layoutControlItemImport.Location = new System.Drawing.Point(560, 672);
            this.layoutControlItemImport.Name = "layoutControlItemImport";
            this.layoutControlItemImport.Size = new System.Drawing.Size(99, 33);
            this.layoutControlItemImport.Text = "Import";
            this.layoutControlItemImport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemImport.TextVisible = false;
            // 
            // layoutControlItemWizualizacjaEFaktury
            // 
            this.layoutControlItemWizualizacjaEFaktury.Control = this.simpleButtonWizualizacjaEFaktury;
            this.layoutControlItemWizualizacjaEFaktury.Location = new System.Drawing.Point(659, 672);
            this.layoutControlItemWizualizacjaEFaktury.Name = "layoutControlItemWizualizacjaEFaktury";
            this.layoutControlItemWizualizacjaEFaktury.Size = new System.Drawing.Size(146, 33);
            this.layoutControlItemWizualizacjaEFaktury.Text = "Wizualizacja e-Faktury";
            this.layoutControlItemWizualizacjaEFaktury.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWizualizacjaEFaktury.TextVisible = false;
            this.layoutControlItemWizualizacjaEFaktury.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // XtraFormDokumentDetails
            // 
            this.ClientSize = new System.Drawing.Size(1182, 713);
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "XtraFormDokumentDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Szczegóły dokumentu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XtraFormDokumentDetails_FormClosing);
            this.Load += new System.EventHandler(this.XtraFormDokumentDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditAkcje.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAkcje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSzybkaFaktura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWizualizacjaEFaktury)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
