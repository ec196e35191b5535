/*
 * Adds the document list's operations: highlighting rows found by repository queries, deleting,
 * opening and adding documents, and context-menu actions such as copying numbers, creating payment
 * links, exporting XML or PDF and sending e-invoices to KSeF. Most actions work on the focused row
 * exposed as Item, or on SelectedItems. They reload the full DokumentDetails from
 * dorvaRelRepository whenever they need fields beyond the list row. The bound list _data is what
 * the highlight queries draw their ids from, and its indexes are turned into grid row handles.
 * Actions that change stored data end with RefreshData so the grid shows the new state. Those that
 * open the details dialog also hand its requested follow-up actions to PerformDokumentActions.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.Reports;
using dorvaRel.Services;
using dorvaRel.Services.KSeF;
using dorvaRel.UI.ERP.JPK;
using dorvaRel.UI.ERP.Kontrahenci;
using emSzmalPSPLinks;
using emSzmalPSPLinks.Models;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Turns document ids into grid row handles for highlighting. Index i in _data is passed to
        /// GetRowHandle, so this only lines up while _data is the same list bound in LoadData. For
        /// example, if ids is {7, 9} and those documents sit at list positions 0 and 4, the handles
        /// for positions 0 and 4 are added.
        /// </summary>
        public void SetItemsHighlighted(int[] ids)
        {
            // Runs before the loop so that this call's ids decide what is highlighted.
            ClearHighlightedItems();

            for (int i = 0; i < _data.Count; i++)
            {
                var item = _data[i];
                // Linear search over ids for each row. An empty ids array leaves nothing
                // highlighted.
                if (ids.Contains(item.Id))
                {
                    int rowHandle = gridViewDokumentList.GetRowHandle(i);
                    _highlightedItems.Add(rowHandle);
                }
            }

            // Refreshes the view so the changed set of highlighted handles shows in the grid.
            gridViewDokumentList.RefreshData();
        }
        /// <summary>
        /// Invalidates and then refreshes a single row, so it is repainted without reloading the
        /// whole view.
        /// </summary>
        private void InvalidateAndRefreshRow(int rowHandle)
        {
            gridViewDokumentList.InvalidateRow(rowHandle);
            gridViewDokumentList.RefreshRow(rowHandle);
        }
        /// <summary>
        /// Every Mark method follows the same pattern. It sends the ids of all loaded rows to one
        /// repository query, highlights the subset the query returns, and reports how many were
        /// found. Only rows currently in _data are checked, so a filtered list limits the search.
        /// </summary>
        private void MarkItemsNieWpisaneDoRejestruVATByDokumentPowiazanyId()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoRejestruVatByDokumentPowiazanyId(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        /// <summary>
        /// This variant and the others below differ only in which repository query picks the ids.
        /// </summary>
        private void MarkItemsNiewWpisaneDoRejestruVATByNumerDokumentu()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoRejestruVatByNumerDokumentu(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        private void MarkItemsNieWpisaneDoKPIRByDokumentPowiazanyId()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoKPIRByDokumentPowiazanyId(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        private void MarkItemsNieWpisaneDoKPIRByNumerDokumentu()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoKPIRByNumerDokumentu(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        private void MarkItemsNieWpisaneDoEwidencjiPrzychodowByDokumentPowiazanyId()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoEwidencjiPrzychodowByDokumentPowiazanyId(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        private void MarkItemsNieWpisaneDoEwidencjiPrzychodowByNumerDokumentu()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyNieWpisaneDoEwidencjiPrzychodowByNumerDokumentu(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        private void MarkItemsBezRozrachunkuByDokumentRozrachunkuId()
        {
            int[] ids = dorvaRelRepository.Instance.Dokumenty.GetDokumentyBezRozrachunkuByDokumentRozrachunkuId(_data.Select(s => s.Id).ToArray());

            SetItemsHighlighted(ids);
            ShowItemsHighlightedInfo(ids);
        }
        /// <summary>
        /// Reports the count of ids rather than the number of rows actually highlighted. For three
        /// returned ids the message ends with "3.".
        /// </summary>
        private void ShowItemsHighlightedInfo(int[] ids)
        {
            ErrorSink.Instance.ShowInformation(string.Format("Ilość zidentyfikowanych dokumentów: {0}.", ids.Length));
        }
        /// <summary>
        /// Keeps the same list reference that the binding source uses. SetItemsHighlighted and the
        /// Mark methods rely on _data matching the grid's data source.
        /// </summary>
        public void LoadData(List<DokumentList> data)
        {
            _data = data;
            bindingSourceDokumentList.DataSource = _data;
        }
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Both zero and several selected rows get the warning. Only a single selection reaches
            // UsunDokument.
            if (SelectedItems.Select(s => s.Id).ToArray().Length != 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Zaznacz dokładnie jeden rekord, który chcesz usunąć.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UsunDokument(SelectedItems[0]);
        }
        /// <summary>
        /// Deletes the focused row rather than the selection, so it bypasses the exactly-one check
        /// in the button handler.
        /// </summary>
        public void DeleteItem()
        {
            UsunDokument(Item);
        }
        /// <summary>
        /// Deletion runs through a fixed order of checks. First comes the user's confirmation, then
        /// the optional KSeF warnings, then hard blocks for linked documents, corrections and VAT,
        /// KPIR and revenue-register entries. After that comes the stock-effect warning, and only
        /// then the delete. A null item does nothing.
        /// </summary>
        private void UsunDokument(DokumentList item)
        {
            if (item != null)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrany dokument - '" + item.NumerWewnetrzny + "'?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    #region KSeF
                    // An empty or null StatusKSeF skips both KSeF warnings. The status codes "P"
                    // and "1" get the first warning. Any other non-empty code gets the offline
                    // warning only when TrybOfflineKSeF is true.
                    if (!string.IsNullOrEmpty(item.StatusKSeF))
                    {
                        if (item.StatusKSeF == "P" || item.StatusKSeF == "1")
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("OSTRZEŻENIE: Dokument e-Faktury został już przekazany do KSeF.\r\n\r\nCzy na pewno chcesz go usunąć?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // TrybOfflineKSeF is a nullable bool here. Both null and false skip
                            // the offline warning.
                            if (item.TrybOfflineKSeF != null)
                            {
                                if (item.TrybOfflineKSeF == true)
                                {
                                    if (DevExpress.XtraEditors.XtraMessageBox.Show("OSTRZEŻENIE: Dokument e-Faktury został już wystawiony w trybie OFFLINE.\r\n\r\nCzy na pewno chcesz go usunąć?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    // One out variable is shared by both link checks. Each message reads
                    // NumerWewnetrzny only when its own check returned true.
                    DokumentDetails powiazaneDokumenty = null;

                    if (dorvaRelRepository.Instance.Dokumenty.CzyIstniejeDokumentPowiazany(item.Id, out powiazaneDokumenty))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Istnieje powiązany dokument - " + powiazaneDokumenty.NumerWewnetrzny + ".\nNie można usunąć tego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dorvaRelRepository.Instance.Dokumenty.CzyIstniejeDokumentKorygyjacy(item.Id, out powiazaneDokumenty))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Istnieje powiązany dokument korekty  - " + powiazaneDokumenty.NumerWewnetrzny + ".\nNie można usunąć tego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dorvaRelRepository.Instance.Dokumenty.CzyWpisanoDokumentDoRejestruVAT(item.Id))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Dokument został wpisany do rejestru VAT.\nNie można usunąć tego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dorvaRelRepository.Instance.Dokumenty.CzyWpisanoDokumentDoKPIR(item.Id))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Dokument został wpisany do KPIR.\nNie można usunąć tego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (dorvaRelRepository.Instance.Dokumenty.CzyWpisanoDokumentDoEwidencjiPrzychodow(item.Id))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Dokument został wpisany do ewidencji przychodów.\nNie można usunąć tego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // A document with a stock effect can still be deleted after confirmation. The
                    // message warns that stock levels are not corrected automatically.
                    if (item.SkutekMagazynowy)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Skutek magazynowy nie został wycofany.\r\nStany magazynowe nie zostaną automatycznie skorygwane.\r\n\r\nCzy chcesz kontynuować i usunąć dokument?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Reached only after every blocking check has passed and every warning has
                    // been answered Yes. RefreshData then reloads the list without the deleted
                    // row.
                    dorvaRelRepository.Instance.Dokumenty.DeleteDokument(item.Id);

                    RefreshData();
                }
            }
        }
        #region ShowItem
        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            ShowItem(true);
        }

        

        /// <summary>
        /// readOnly true opens the document for viewing and skips the KSeF warnings, which apply
        /// only to editing. The warnings follow the same status rules as deletion.
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                #region KSeF
                if (!readOnly)
                {
                    if (!string.IsNullOrEmpty(Item.StatusKSeF))
                    {
                        if (Item.StatusKSeF == "P" || Item.StatusKSeF == "1")
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("OSTRZEŻENIE: Dokument e-Faktury został już przekazany do KSeF.\r\n\r\nCzy na pewno chcesz go edytować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (Item.TrybOfflineKSeF != null)
                            {
                                if (Item.TrybOfflineKSeF == true)
                                {
                                    if (DevExpress.XtraEditors.XtraMessageBox.Show("OSTRZEŻENIE: Dokument e-Faktury został już wystawiony w trybie OFFLINE.\r\n\r\nCzy na pewno chcesz go edytować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // The id is captured before the dialog because RefreshData rebinds the list. After
                // that, Item may no longer point at the same row, but focus and follow-up actions
                // must target the edited document.
                int dokumentId = Item.Id;
                XtraFormDokumentDetails.DokumentActions actions = null;

                using (XtraFormDokumentDetails xfDokDet = new XtraFormDokumentDetails())
                {
                    xfDokDet.SetReadOnly(readOnly);
                    // The dialog is filled from a fresh repository read, not from the list row.
                    DokumentDetails dokument = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);
                    xfDokDet.XtraUserControlDokumentDetails.LoadData(dokument);

                    if (xfDokDet.ShowDialog() == DialogResult.OK)
                    {
                        actions = xfDokDet.GetDokumentActions();
                        RefreshData();
                        SetItemFocus(dokumentId);
                    }
                }

                // Runs after the dialog has been disposed. actions stays null when the dialog was
                // not closed with OK, so nothing else happens then.
                PerformDokumentActions(dokumentId, actions);
            }
        }
        #endregion
        #region AddItem
        private void barButtonItemDokumentAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The menu item's Tag carries the document type code passed on to AddItem.
            var typDokumentuPrzyciskKod = e.Item.Tag.ToString();
            AddItem(typDokumentuPrzyciskKod);
        }
        private void dropDownButtonAdd_Click(object sender, EventArgs e)
        {
            dropDownButtonAdd.ShowDropDown();
        }
        /// <summary>
        /// The parameterless overload adds a document of type code "FVS".
        /// </summary>
        public void AddItem()
        {
            AddItem("FVS");
        }
        /// <summary>
        /// Opens an empty details dialog with the chosen type code preset. The new document's id
        /// can be known only after OK, so it is read from the dialog's Item at that point.
        /// </summary>
        public void AddItem(string typDokumentuKod)
        {
            // -1 remains only on cancel, and then actions is also null, so PerformDokumentActions
            // never uses it.
            int dokumentId = -1;
            XtraFormDokumentDetails.DokumentActions actions = null;

            using (XtraFormDokumentDetails xfDokDet = new XtraFormDokumentDetails())
            {
                xfDokDet.XtraUserControlDokumentDetails.Item.TypDokumentuKod = typDokumentuKod;

                if (xfDokDet.ShowDialog() == DialogResult.OK)
                {
                    dokumentId = xfDokDet.XtraUserControlDokumentDetails.Item.Id;
                    actions = xfDokDet.GetDokumentActions();
                    RefreshData();
                    SetItemFocus(dokumentId, true);
                }
            }

            PerformDokumentActions(dokumentId, actions);
        }

        /// <summary>
        /// Each flag is checked on its own, so several actions can run in one call. They always run
        /// in this order: print, print preview, PDF export, FA XML export, then the EWP, KPIR and
        /// VAT register entries.
        /// </summary>
        private void PerformDokumentActions(int dokumentId, XtraFormDokumentDetails.DokumentActions actions)
        {
            if (actions != null)
            {
                if (actions.ActionPrint)
                {
                    Print(dokumentId);
                }
                if (actions.ActionPrintPreview)
                {
                    ShowPrintPreview(dokumentId);
                }
                if (actions.ActionExportPDF)
                {
                    ExportPDF(dokumentId);
                }
                if (actions.ActionExportFA)
                {
                    XtraUserControlDokumentDetails.ExportXMLKSeFFA(dokumentId);
                }
                if (actions.ActionKsiegowoscEWP)
                {
                    ImportToEWP(dokumentId);
                }
                if (actions.ActionKsiegowoscKPIR)
                {
                    ImportToKPIR(dokumentId);
                }
                if (actions.ActionKsiegowoscVAT)
                {
                    ImportToRejestrVAT(dokumentId);
                }
            }
        }
        #endregion

        #region ContextoMenuActions

        public void KopiujNumerDokumentu()
        {
            if (Item != null)
            {
                // Clipboard.SetText throws on a null or empty string, so an empty NumerDokumentu
                // shows a message instead.
                if (!string.IsNullOrEmpty(Item.NumerDokumentu))
                {
                    Clipboard.SetText(Item.NumerDokumentu);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Dokument nie ma przypisanego numeru.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Follows the same empty check as copying the document number, but uses the KSeF number.
        /// </summary>
        public void KopiujNumerKSeFDokumentu()
        {
            if (Item != null)
            {
                if (!string.IsNullOrEmpty(Item.NumerKSeF))
                {
                    Clipboard.SetText(Item.NumerKSeF);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("e-Faktura nie ma jeszcze przypisanego numeru KSeF.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// A link is copied only when the XML image hash, the company data id, the company NIP and
        /// the issue date are all present. A missing hash shows a message. The other missing values
        /// end without copying anything.
        /// </summary>
        public void KopiujLinkWeryfikacyjnyKSeFDokumentu()
        {
            if (Item != null)
            {
                if (!string.IsNullOrEmpty(Item.HashObrazuXMLKSeF))
                {
                    if (Item.DaneFirmyId != null)
                    {
                        DaneFirmy df = dorvaRelRepository.Instance.SystemRep.GetDaneFirmyById((int)Item.DaneFirmyId);
                        if (!string.IsNullOrEmpty(df.NIP))
                        {
                            if (Item.DataWystawieniaDokumentu != null)
                            {
                                // The document's own environment takes precedence over the
                                // service's ENV. A null value, or one that is whitespace only such
                                // as "  ", falls back to ENV, because Trim leaves it empty.
                                string srodowisko = Item.SrodowiskoKSeF ?? KSeFService.Instance.ENV;
                                if (string.IsNullOrEmpty(srodowisko.Trim()))
                                {
                                    srodowisko = KSeFService.Instance.ENV;
                                }
                                Clipboard.SetText(KSeFService.StworzLinkWeryfikacyjny(srodowisko, df.NIP, (DateTime)Item.DataWystawieniaDokumentu, Item.HashObrazuXMLKSeF));
                            }
                        }
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Obraz e-Faktury nie został jeszcze wygenerowany.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Builds a payment request for the focused document from the default provider's settings.
        /// It stores the returned link against the document. A missing row, provider or customer
        /// each ends with an information message and no request.
        /// </summary>
        public void GenerujLinkPlatniczy()
        {
            if (Item != null)
            {
                int pspId = ConfigurationManager.Instance.PSPLinksSettings.DefaultPSPId;
                bool sandbox = ConfigurationManager.Instance.PSPLinksSettings.SandboxMode;
                bool maskURL = ConfigurationManager.Instance.PSPLinksSettings.MaskURL;

                // -1 marks that no default payment provider is configured.
                if (pspId != -1)
                {
                    if (Item.KontrahentId != null)
                    {
                        // The provider's configuration entries are looked up by pspId and copied
                        // into key/value tuples in the form CreatePayment takes.
                        List<Tuple<string, string>> pspConfigParams = ConfigurationManager.Instance.PSPLinksSettings.ConfigParams[pspId].Select(s => new Tuple<string, string>(s.Key, s.Value)).ToList();
                        // A customer without an e-mail is sent as an empty string rather than
                        // null.
                        string kontrahentEmail = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentEmail((int)Item.KontrahentId) ?? "";

                        // The currency is fixed to PLN, and both value fields carry the gross
                        // amount. The payment fields start empty and are meant to be filled by the
                        // provider call.
                        DocumentEntity document = new DocumentEntity
                        {
                            CustomerEmail = kontrahentEmail,
                            CustomerFullName = Item.KontrahentNazwa,
                            DocumentCurrency = "PLN",
                            DocumentDate = Item.DataWystawieniaDokumentu,
                            DocumentId = Item.Id,
                            DocumentNote = "",
                            DocumentNumber = Item.NumerWewnetrzny,
                            DocumentValue = Item.WartoscBrutto,
                            DocumentValuePLN = Item.WartoscBrutto,
                            PaymentId = "",
                            PaymentLink = "",
                            PaymentLinkSet = false
                        };

                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // CreatePayment runs on the thread pool and the UI thread blocks until
                            // it finishes. The link is then read back from document.PaymentLink.
                            // Exceptions are not caught here, so they propagate after the cursor
                            // is restored.
                            Task.Run(() => PSPService.GetPSPService(pspId).CreatePayment(document, pspConfigParams, sandbox)).Wait();

                            if (maskURL)
                            {
                                // In sandbox mode the masked URL gets an expiry of today plus
                                // three days. Otherwise null is passed, so no expiry date is
                                // given.
                                document.PaymentLink = PSPService.MaskURL(document.PaymentLink, sandbox ? System.DateTime.Today.AddDays(3) : (DateTime?)null);
                            }

                            dorvaRelRepository.Instance.Dokumenty.UtworzLinkPlatniczy((int)document.DocumentId, (string)document.PaymentLink);
                        }
                        finally
                        {
                            // Runs in finally so the wait cursor is cleared even when creating or
                            // saving the link throws.
                            Cursor.Current = Cursors.Arrow;
                        }
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Dokument handlowy musi mieć przypisanego kontrahenta.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Brak aktywnej konfiguracji dla dostawcy płatności internetowych.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Zaznacz jeden dokument, dla którego chcesz wygenerować link płatniczy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Exports the full DokumentDetails, not the list row, to an XML file the user picks.
        /// Cancelling the dialog writes nothing.
        /// </summary>
        public void ZapiszJakoXML()
        {
            if (Item != null)
            {
                DokumentDetails doc = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    // Slashes are not allowed in file names, so a number such as "FV/12/A" is
                    // suggested as "FV_12_A".
                    string suggestFileName = doc.NumerWewnetrzny.Replace("/", "_");

                    sfd.DefaultExt = "xml";
                    sfd.FileName = suggestFileName;
                    sfd.Filter = @"Plik (*.xml)|*.xml";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        XMLExporter exporter = new XMLExporter();
                        // Sets the root element name of the exported XML. It must be set before
                        // ExportToXml builds the content.
                        exporter.DocumentElement = "Dokument";

                        exporter.ExportToXml(doc.GetType(), doc);
                        exporter.SaveToFile(sfd.FileName, false);
                    }
                }
            }
        }
        public void ZapiszJakoPDF()
        {
            if (Item != null)
            {
                ExportPDF(Item.Id);
            }
        }
        private void GenerujObrazXMLKSeFFA()
        {
            if (Item != null)
            {
                string obrazXML;
                // Generates and stores the XML image with the argument "0"; the list shows it after
                // the refresh.
                XtraUserControlDokumentDetails.GenerateXMLKSeFFA(Item.Id, out obrazXML, "0");
                RefreshData();
            }
        }
        private void ZapiszJakoXMLKSeFFA()
        {
            if (Item != null)
            {
                XtraUserControlDokumentDetails.ExportXMLKSeFFA(Item.Id);
                RefreshData();
            }
        }
        /// <summary>
        /// Reads the stored XML image from a fresh repository load. The HTML preview opens only
        /// when an image has been generated or imported.
        /// </summary>
        private void OtworzFAHTML()
        {
            if (Item != null)
            {
                DokumentDetails doc = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                if (!string.IsNullOrEmpty(doc.ObrazXMLKSeF))
                {
                    OtworzWizualizacjeHTMLeFaktury(doc.ObrazXMLKSeF);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Brak możliwości otwarcia podglądu e-Faktury.\r\nObraz e-Faktury nie został jeszcze wygenerowany lub zaimportowany.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        private void OtworzWizualizacjeHTMLeFaktury(string obrazXMLKSeF)
        {
            XtraFormDokumentDetails.PokazOknoWizualizacjiEFaktury(obrazXMLKSeF);
        }
        /// <summary>
        /// Sends the focused document's e-invoice to KSeF. It returns false when an active KSeF
        /// environment is missing or the document's state blocks sending.
        /// </summary>
        private bool PrzekazEFaktureDoKSeF(bool withStatusCheck)
        {
            if (Item != null)
            {
                if (!string.IsNullOrEmpty(ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko))
                {
                    // The document is reloaded so the status checks use stored data rather than
                    // the possibly stale list row.
                    DokumentDetails doc = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                    // Status codes "1", "B" and "P" and imported documents each stop the send with
                    // their own warning, and nothing is changed.
                    if (doc.StatusKSeF == "1")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("e-Faktura dla dokumentu '" + doc.NumerWewnetrzny + "' została już wystawiona w KSeF. Operacja przerwana.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    else if (doc.StatusKSeF == "B")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Obraz e-Faktury dla dokumentu '" + doc.NumerWewnetrzny + "' został przesłany i odrzucony przez KSeF. Operacja przerwana.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    else if (doc.StatusKSeF == "P")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Obraz e-Faktury dla dokumentu '" + doc.NumerWewnetrzny + "' został już przesłany do KSeF. Operacja przerwana.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    else if (doc.ImportKSeF)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Dokument '" + doc.NumerWewnetrzny + "' pochodzi z operacji importu. Operacja przerwana.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    try
                    {
                        // An XML image is built only when none is stored. The hash is computed
                        // from that same image and both are saved before sending, so a resend
                        // reuses the existing image and its hash.
                        if (string.IsNullOrEmpty(doc.ObrazXMLKSeF))
                        {
                            string obrazXMLKSeF = XtraUserControlDokumentDetails.CreateObrazXMLKSeFFA(doc);

                            doc.ObrazXMLKSeF = obrazXMLKSeF;
                            doc.HashObrazuXMLKSeF = KSeFService.WyliczHashObrazuXML(obrazXMLKSeF);

                            dorvaRelRepository.Instance.Dokumenty.UpdateDokumentObrazXML(doc);
                        }

                        WyslijFaktureDoKSeF(doc, withStatusCheck);
                    }
                    finally
                    {
                        // Runs in finally so the list reflects any saved image or status change
                        // even when sending throws.
                        RefreshData();
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Nie określono aktywnego środowiska KSeF w ustawieniach firmy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Opens a KSeF session only when none is open. If a session is already open, its reference
        /// number is shown instead.
        /// </summary>
        private async void OtworzSesjeKSeF()
        {
            if (!KSeFService.Instance.CzySesjaOtwarta())
            {
                try
                {
                    var result = await KSeFService.Instance.OtworzSesje();
                    if (result.Success)
                    {
                        ErrorSink.Instance.ShowAlert("Sesja KSeF została otwarta - '" + result.ReferenceNumber + "'.", "KSeF");
                    }
                    else
                    {
                        // A failed result is turned into an exception. The captured exception is
                        // used when the result carries one; otherwise a generic one is raised.
                        if (result.CatchedException != null)
                        {
                            throw result.CatchedException;
                        }
                        else
                        {
                            throw new Exception("Sesja KSeF nie została poprawnie otwarta.");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Sesja KSeF jest już otwarta - numer sesji: '" + KSeFService.Instance.NumerRefSesji + "'.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
