/*
 * Handles the document list's row actions, bulk actions and filter panel: payment and KSeF status
 * marking, reading KSeF numbers from an UPO confirmation file, creating a settlement, importing
 * into other registers, printing, export and resetting filters. Most single-row actions work on
 * the focused row exposed as Item. They ask for confirmation with No as the default button, call
 * the shared repository, and then call RefreshData so the grid reloads through DoSearch. Bulk
 * actions take the ids of SelectedItems instead. The context-menu visibility methods read the
 * focused row's type code and the KSeF settings, so the menus reflect whichever row was focused
 * when those methods last ran.
 */
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.Services.KSeF;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
        /// <summary>
        /// Does nothing when no row is focused or the row is already flagged as paid, so an already
        /// paid document gets no prompt at all.
        /// </summary>
        private void OznaczDokumentJakoOplacony()
        {
            if (Item != null && !Item.Zaplacono)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz oznaczyć dokument '" + Item.NumerWewnetrzny + "' jako opłacony?", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOplacony(Item.Id);
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Allowed only when StatusKSeF equals "0"; any other value, null included, shows the
        /// status warning instead of the prompt.
        /// </summary>
        private void OznaczDokumentJakoWystawionyOfflineWKSeF()
        {
            if (Item != null)
            {
                if (Item.StatusKSeF == "0")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz oznaczyć dokument '" + Item.NumerWewnetrzny + "' jako wystawiony offline?", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOfflineWKSeF(Item.Id);
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Status e-Faktury nie pozwala na taką zmianę.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Needs an active KSeF environment in settings and a status other than "P", "B" or "1";
        /// the environment code is passed with the mark. Whatever the validator leaves in
        /// referenceNumber after reading the clipboard is shown in the prompt and saved as the
        /// session reference, or null is saved when nothing usable was found.
        /// </summary>
        private void OznaczDokumentJakoPrzekazanyDoKSeF()
        {
            if (Item != null)
            {
                if (!string.IsNullOrEmpty(Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko))
                {
                    if (Item.StatusKSeF != "P" && Item.StatusKSeF != "B" && Item.StatusKSeF != "1")
                    {
                        string referenceNumber = null;

                        // Clipboard access can throw, for example when another process holds the
                        // clipboard open; any exception here just leaves referenceNumber null, so
                        // the marking can still go ahead without a reference.
                        try
                        {
                            if (Clipboard.ContainsText())
                            {
                                KSeFService.IsValidNumerRefSesjiKSeF(Clipboard.GetText(TextDataFormat.UnicodeText), ref referenceNumber);
                            }
                        }
                        catch { }

                        // The reference line is appended only when referenceNumber is non-empty,
                        // so the user sees the value that will be saved before confirming.
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz oznaczyć dokument '" + Item.NumerWewnetrzny + "' jako przesłany do KSeF?" + (!string.IsNullOrEmpty(referenceNumber) ? $"\r\n\r\nWprowadzany numer referencyjny sesji KSeF: {referenceNumber}" : ""), dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoPrzekazanyDoKSeF(Item.Id, Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko, referenceNumber);
                            
                            RefreshData();
                        }
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Status e-Faktury nie pozwala na taką zmianę.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Nie określono aktywnego środowiska KSeF w ustawieniach firmy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Requires an active KSeF environment before the file dialog opens. The chosen file must
        /// have a root named Potwierdzenie in one of two accepted schema namespaces and must carry
        /// the company's own NIP. Each Dokument entry is then matched to a database document by
        /// comparing its NumerFaktury with the internal document number, and a match is passed to
        /// OznaczDokumentJakoWystawionyWKSeF with the session reference.
        /// </summary>
        private void WczytajNumeryKSeFzUPO()
        {
            if (!string.IsNullOrEmpty(Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko))
            {
                using (var ofd = new OpenFileDialog())
                {
                    ofd.Filter = "";
                    // The first filter, selected by default, matches XML files whose names contain
                    // "-SO-"; the other two widen the choice to any XML file or any file.
                    ofd.Filter += "Plik potwierdzenia UPO" + "|*-SO-*.xml";
                    ofd.Filter += "|" + "Plik XML" + "|*.xml";
                    ofd.Filter += "|" + "Wszystkie pliki" + "|*.*";

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        var filePath = ofd.FileName;

                        if (System.IO.File.Exists(filePath))
                        {
                            // A file that is not well-formed XML makes XDocument.Load throw, and
                            // nothing in this method catches it.
                            XDocument doc = XDocument.Load(filePath);

                            // Both the local name and the namespace must match; a Potwierdzenie
                            // root in any other namespace is refused with an information message
                            // before anything is written.
                            if (doc.Root.Name.LocalName != "Potwierdzenie" || (doc.Root.Name.NamespaceName != "http://upo.schematy.mf.gov.pl/KSeF/v4-2" && doc.Root.Name.NamespaceName != "http://upo.schematy.mf.gov.pl/KSeF/v4-3"))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("Nieznany format pliku potwierdzenia (UPO).", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // Walks Uwierzytelnienie, IdKontekstu and Nip by local name only.
                            // Single throws if that path yields no Nip or more than one, and the
                            // text must equal the configured NIP character for character, or the
                            // file is refused.
                            if (doc.Root.Elements().Where(w => w.Name.LocalName == "Uwierzytelnienie").Elements().Where(w => w.Name.LocalName == "IdKontekstu").Elements().Where(w => w.Name.LocalName == "Nip").Single().Value != Configuration.ConfigurationManager.Instance.MojaFirmaSettings.NIP)
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("Niezgodny identyfikator podatkowy podmiotu.", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // The root's namespace is reused below to build fully qualified child
                            // names, so the per-document elements must sit in the same namespace
                            // as the root.
                            string usedKSeFApiVersionNamespace = doc.Root.Name.NamespaceName;
                            string receiverName = doc.Root.Elements().Where(w => w.Name.LocalName == "NazwaPodmiotuPrzyjmujacego").Single().Value;

                            // Starts from the configured environment and is replaced only by a
                            // recognised receiver name. A name containing "środowisko testowe"
                            // gives "T", one containing "środowisko przedprodukcyjne" gives "D",
                            // and exactly "Ministerstwo Finansów" gives "P"; any other name keeps
                            // the configured code.
                            string usedKSeFSrodowisko = Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko;

                            if (receiverName.Contains("środowisko testowe")) usedKSeFSrodowisko = "T";
                            else if (receiverName.Contains("środowisko przedprodukcyjne")) usedKSeFSrodowisko = "D";
                            else if (receiverName == "Ministerstwo Finansów") usedKSeFSrodowisko = "P";

                            // Like the receiver name, the session reference must occur exactly
                            // once directly under the root, or Single throws.
                            string refNumber = doc.Root.Elements().Where(w => w.Name.LocalName == "NumerReferencyjnySesji").Single().Value;

                            // The query is lazy and is enumerated twice, once by Count for the
                            // summary and once by the loop.
                            var qUpoItems = doc.Root.Elements().Where(w => w.Name.LocalName == "Dokument");
                            int upoItemsCount = qUpoItems.Count();
                            int refItemCount = 0;

                            // The finally block shows the summary even if an entry fails midway,
                            // so the counts then show how far the run got; for example, 5 entries
                            // in the file and 3 matched documents give "5" and "3". An exception
                            // from an entry still propagates after the message, and RefreshData is
                            // then skipped.
                            try
                            {
                                foreach (XElement upoItem in qUpoItems)
                                {
                                    // Element returns null for a missing child, so an entry
                                    // lacking NumerKSeFDokumentu, NumerFaktury or SkrotDokumentu
                                    // throws on Value.
                                    string numerKSeFDokumentu = upoItem.Element("{" + usedKSeFApiVersionNamespace + "}" + "NumerKSeFDokumentu").Value;
                                    string numerFaktury = upoItem.Element("{" + usedKSeFApiVersionNamespace + "}" + "NumerFaktury").Value;
                                    string skrotDokumentu = upoItem.Element("{" + usedKSeFApiVersionNamespace + "}" + "SkrotDokumentu").Value;
                                    bool? czyOfflineTrybWysylki = null;

                                    // TrybWysylki is optional. When it is absent the flag stays
                                    // null, "offline" in any letter case gives true, and any other
                                    // text gives false.
                                    var eTrybWysylki = upoItem.Element("{" + usedKSeFApiVersionNamespace + "}" + "TrybWysylki");
                                    if (eTrybWysylki != null)
                                    {
                                        czyOfflineTrybWysylki = (eTrybWysylki.Value ?? "").ToLower() == "offline";
                                    }

                                    // Entries whose invoice number matches no document are skipped
                                    // silently and are not counted in refItemCount.
                                    int? dokumentId = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentIdByNumerWewnetrzny(numerFaktury);

                                    if (dokumentId.HasValue)
                                    {
                                        ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoWystawionyWKSeF(dokumentId.Value, usedKSeFSrodowisko, numerKSeFDokumentu, refNumber, null, skrotDokumentu, czyOfflineTrybWysylki);
                                        refItemCount++;
                                    }
                                }
                            }
                            finally
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show($"Numer referencyjny sesji KSeF: '{refNumber}'\r\n\r\nIlość faktur w pliku UPO: {upoItemsCount}\r\nIlość zaktualizowanych faktur w bazie: {refItemCount}.", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            RefreshData();
                        }
                    }
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Nie określono aktywnego środowiska KSeF w ustawieniach firmy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Requires an active KSeF environment and a status other than "B" or "1"; unlike marking
        /// as sent, "P" is allowed here. A KSeF number is read from the clipboard the same way
        /// OznaczDokumentJakoPrzekazanyDoKSeF reads a session reference, and it is saved with null
        /// for both remaining arguments.
        /// </summary>
        private void OznaczDokumentJakoWystawionyWKSeF()
        {
            if (Item != null)
            {
                if (!string.IsNullOrEmpty(Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko))
                {
                    if (Item.StatusKSeF != "B" && Item.StatusKSeF != "1")
                    {
                        string ksefNumber = null;

                        try
                        {
                            if (Clipboard.ContainsText())
                            {
                                KSeFService.IsValidNumerKSeF(Clipboard.GetText(TextDataFormat.UnicodeText), ref ksefNumber);
                            }
                        }
                        catch { }

                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz oznaczyć dokument '" + Item.NumerWewnetrzny + "' jako wystawiony w KSeF?" + (!string.IsNullOrEmpty(ksefNumber) ? $"\r\n\r\nWprowadzany numer KSeF: {ksefNumber}" : ""), dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoWystawionyWKSeF(Item.Id, Configuration.ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko, ksefNumber, null, null);
                            RefreshData();
                        }
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Status e-Faktury nie pozwala na taką zmianę.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Nie określono aktywnego środowiska KSeF w ustawieniach firmy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Marks every selected row at once after one confirmation that states their count; with
        /// nothing selected it only shows a warning.
        /// </summary>
        public void OznaczDokumentyJakoOplacone()
        {
            int[] ids = SelectedItems.Select(s => s.Id).ToArray();

            if (ids.Length > 0)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, $"Czy na pewno chcesz zmienić status płatności dla wszystkich zaznaczonych dokumentów?\r\nLiczba wybranych dokumentów: {ids.Length}.", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        // The wait cursor is set on the parent form, and Application.DoEvents lets
                        // it paint before the repository call blocks the UI thread. The finally
                        // block restores the cursor even if the call throws, in which case the
                        // RefreshData below is not reached.
                        this.ParentForm.UseWaitCursor = true;
                        Application.DoEvents();

                        ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOplaconyByIdsNative(ids);
                    }
                    finally
                    {
                        this.ParentForm.UseWaitCursor = false;
                    }

                    RefreshData();
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Zaznacz przynajmniej jeden dokument.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Follows the same flow as OznaczDokumentyJakoOplacone, but also passes a payment date to
        /// the repository.
        /// </summary>
        public void OznaczDokumentyJakoOplaconeZDataZaplaty()
        {
            int[] ids = SelectedItems.Select(s => s.Id).ToArray();

            if (ids.Length > 0)
            {
                // Taken before the prompt and holds today's date with a zero time part, so the
                // stored date does not depend on how long the dialog stays open.
                var dataZaplaty = DateTime.Today;

                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, $"Czy na pewno chcesz zmienić status płatności i datę zapłaty dla wszystkich zaznaczonych dokumentów?\r\nLiczba wybranych dokumentów: {ids.Length}.", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        this.ParentForm.UseWaitCursor = true;
                        Application.DoEvents();

                        ORM.dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOplaconyZDataZaplatyByIdsNative(ids, dataZaplaty);
                    }
                    finally
                    {
                        this.ParentForm.UseWaitCursor = false;
                    }

                    RefreshData();
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Zaznacz przynajmniej jeden dokument.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks for confirmation, then asks again when a settlement already exists for the
        /// document; answering No to the second question ends the action.
        /// </summary>
        private void UtworzNaleznoscZobowiazanie()
        {
            if (Item != null)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz utworzyć należność / zobowiązanie dla dokumentu '" + Item.NumerWewnetrzny + "'?", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (ORM.dorvaRelRepository.Instance.Rozrachunki.CzyIstntniejeRozrachunekDlaDokumentu(Item.Id))
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Rozrachunek dla tego dokumentu już istnieje.\r\nCzy chcesz kontynuować?", dorvaRel.UI.dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // The full document is reloaded by id rather than taken from the grid row. A
                    // null result means the document no longer exists, so the list is reloaded
                    // instead of opening the form.
                    DokumentDetails dokumentDetails = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                    if (dokumentDetails != null)
                    {
                        dorvaRel.UI.ERP.Rozrachunki.XtraFormRozrachunekDetails.ShowForm(dokumentDetails);

                        // After the settlement form closes, only this row's CzyRozrachunek flag is
                        // queried again and the grid is repainted, so no new search runs.
                        Item.CzyRozrachunek = ORM.dorvaRelRepository.Instance.Rozrachunki.CzyIstntniejeRozrachunekDlaDokumentu(Item.Id);

                        gridViewDokumentList.RefreshData();
                    }
                    else
                    {
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the full document and opens the KPIR import form with it; a null result reloads
        /// the list instead. ImportToEWP and ImportToRejestrVAT follow the same pattern for their
        /// own registers.
        /// </summary>
        private void ImportToKPIR(int dokumentId)
        {
            var dokument = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);

            if (dokument != null)
            {
                UI.ERP.KsiegaPodatkowa.XtraFormKPIRDetails.ShowImportFromDokument(dokument);
            }
            else
            {
                RefreshData();
            }
        }

        private void ImportToEWP(int dokumentId)
        {
            var dokument = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);

            if (dokument != null)
            {
                UI.ERP.EwidencjaPrzychodow.XtraFormEwPrzychodowDetails.ShowImportFromDokument(dokument);
            }
            else
            {
                RefreshData();
            }
        }

        private void ImportToRejestrVAT(int dokumentId)
        {
            var dokument = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);

            if (dokument != null)
            {
                UI.ERP.RejestrVAT.XtraFormRejestrVATDetails.ShowImportFromDokument(dokument);
            }
            else
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Each parameterless overload acts on the focused row and does nothing when no row is
        /// focused.
        /// </summary>
        private void ImportToKPIR()
        {
            if (Item != null)
            {
                ImportToKPIR(Item.Id);
            }
        }

        private void ImportToEwP()
        {
            if (Item != null)
            {
                ImportToEWP(Item.Id);
            }
        }

        private void ImportToRejestrVAT()
        {
            if (Item != null)
            {
                ImportToRejestrVAT(Item.Id);
            }
        }

        /// <summary>
        /// Showing the drop-down here means a click on the button body also opens its menu.
        /// </summary>
        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            dropDownButtonActions.ShowDropDown();
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Resets the newly added row marker and the highlight set before searching again, because
        /// both hold grid row handles that would point at other rows once the data reloads.
        /// </summary>
        public void RefreshData()
        {
            _lastAddedItemRowHandle = -1;
            ClearHighlightedItems();

            DoSearch();
        }

        /// <summary>
        /// Restores the filter panel to its defaults. The number, date, contractor and payment
        /// status filters are switched on with empty values, every other filter is off, both
        /// contractor roles are ticked and no payment status is selected. The binding source is
        /// emptied instead of searching, so the grid stays blank until the next search.
        /// </summary>
        private void DoClear()
        {
            checkEditByNumerDokumentu.Checked = true;
            textEditNumerDokumentu.EditValue = string.Empty;

            checkEditByDataDokumentu.Checked = true;
            dateEditFilterDateSince.EditValue = null;
            dateEditFilterDateTo.EditValue = null;

            checkEditByWartoscBrutto.Checked = false;
            spinEditKwotaBruttoOd.EditValue = null;
            spinEditKwotaBruttoDo.EditValue = null;

            checkEditByTypDokumentu.Checked = false;
            checkedListBoxControlTypDokumentu.UnCheckAll();

            checkEditByKontrahent.Checked = true;
            xtraUserControlKontrahentChooser1.ClearData();
            checkEditByKontrahentNazwa.Checked = false;
            textEditKontrahentNazwa.EditValue = null;

            checkEditByPrzedmiotTransakcji.Checked = false;
            xtraUserControlAsortymentChooser1.ClearData();
            checkEditByPrzedmiotTransakcjiNazwa.Checked = false;
            comboBoxEditPrzedmiotTransakcjiNazwa.EditValue = null;

            checkEditByRolaKontrahenta.Checked = false;
            checkEditRolaKontrahentaNabywca.Checked = true;
            checkEditRolaKontrahentaSprzedawca.Checked = true;

            checkEditByAtrybutyDokumentu.Checked = false;
            checkedListBoxControlAtrybuty.UnCheckAll();

            checkEditByStatusPlatnosci.Checked = true;
            comboBoxEditStatusPlatnosci.SelectedIndex = -1;
            checkEditByTerminPlatnosciPoTerminie.Checked = false;

            checkEditByUwagi.Checked = false;
            textEditUwagi.EditValue = null;

            checkEditSearchInIds.Checked = false;

            bindingSourceDokumentList.Clear();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            DoClear();
        }

        void InitCommands()
        {
        }

        /// <summary>
        /// Hides all eleven KSeF menu items first, then shows some only when KSeF support is
        /// switched on and a row is focused. "FVS" and "FVSK" get all of them, "FVZ" and "FVZK" get
        /// only _contextMenuWizualizacjaEFaktury, and any other code gets none.
        /// </summary>
        void SetContextMenuKSeFVisibility()
        {
            _contextMenuGenerujEFakture.Visible = false;
            _contextMenuZapiszJakoEFakture.Visible = false;
            _contextMenuWizualizacjaEFaktury.Visible = false;
            _contextMenuPrzekazEFaktureDoKSeF.Visible = false;
            _contextMenuPrzekazEFaktureDoKSeFPlusStatus.Visible = false;
            _contextMenuOznaczJako.Visible = false;
            _contextMenuOznaczJakoPrzekazanyDoKSeF.Visible = false;
            _contextMenuOznaczJakoWystawionaWKSeF.Visible = false;
            _contextMenuOznaczEFaktureJakoOffline.Visible = false;

            _contextMenuKopiujNumerKSeFDokumentu.Visible = false;
            _contextMenuKopiujLinkWeryfikacyjnyKSeFDokumentu.Visible = false;

            if (Configuration.ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
            {
                if (Item != null)
                {
                    switch (Item.TypDokumentuKod)
                    {
                        case "FVS":
                        case "FVSK":
                            {
                                _contextMenuGenerujEFakture.Visible = true;
                                _contextMenuWizualizacjaEFaktury.Visible = true;
                                _contextMenuZapiszJakoEFakture.Visible = true;
                                _contextMenuPrzekazEFaktureDoKSeF.Visible = true;
                                _contextMenuPrzekazEFaktureDoKSeFPlusStatus.Visible = true;
                                _contextMenuOznaczJako.Visible = true;
                                _contextMenuOznaczJakoPrzekazanyDoKSeF.Visible = true;
                                _contextMenuOznaczJakoWystawionaWKSeF.Visible = true;
                                _contextMenuOznaczEFaktureJakoOffline.Visible = true;
                                _contextMenuKopiujNumerKSeFDokumentu.Visible = true;
                                _contextMenuKopiujLinkWeryfikacyjnyKSeFDokumentu.Visible = true;

                                break;
                            }

                        case "FVZ":
                        case "FVZK":
                            {
                                _contextMenuWizualizacjaEFaktury.Visible = true;

                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Print preview is offered for "FVS", "FVSK", "FS", "FSK", "FVZ", "FZ", "NW", "PVS",
        /// "PROV" and "PRO". It is hidden for "FVZK", "FZK", any other code, and when no row is
        /// focused.
        /// </summary>
        void SetContextMenuPodgladWydrukuVisibility()
        {
            if (Item != null)
            {
                switch (Item.TypDokumentuKod)
                {
                    case "FVS":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FVSK":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FS":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FSK":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FVZ":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FVZK":
                        {
                            _contextMenuPodgladWydruku.Visible = false;
                            break;
                        }

                    case "FZ":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "FZK":
                        {
                            _contextMenuPodgladWydruku.Visible = false;
                            break;
                        }

                    case "NW":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "PVS":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "PROV":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    case "PRO":
                        {
                            _contextMenuPodgladWydruku.Visible = true;
                            break;
                        }

                    default:
                        {
                            _contextMenuPodgladWydruku.Visible = false;
                            break;
                        }
                }
            }
            else
            {
                _contextMenuPodgladWydruku.Visible = false;
            }
        }

        /// <summary>
        /// A duplicate is prepared only for "FVS", "FVSK", "FS" and "FSK", by opening the print
        /// preview with the duplicate flag set. Other types get an information message, and with no
        /// focused row nothing happens.
        /// </summary>
        public void WystawDuplikat()
        {
            if (Item != null)
            {
                switch (Item.TypDokumentuKod)
                {
                    case "FVS":
                    case "FVSK":
                    case "FS":
                    case "FSK":
                        {
                            ShowPrintPreview(Item.Id, true);
                            break;
                        }

                    default:
                        {
                            dorvaRel.ErrorSink.Instance.ShowInformation("Nie można przygotować duplikatu tego dokumentu.");
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// An id of -1 means no document and is ignored. Print and ExportPDF below follow the same
        /// rule, and all three delegate to static methods of XtraFormDokumentDetails.
        /// </summary>
        void ShowPrintPreview(int dokumentId, bool duplikat = false)
        {
            if (dokumentId != -1)
            {
                XtraFormDokumentDetails.OpenPrintPreviewDialog(dokumentId, duplikat);
            }
        }

        void Print(int dokumentId, bool duplikat = false)
        {
            if (dokumentId != -1)
            {
                XtraFormDokumentDetails.Print(dokumentId, duplikat);
            }
        }

        void ExportPDF(int dokumentId, bool duplikat = false)
        {
            if (dokumentId != -1)
            {
                XtraFormDokumentDetails.ExportPDF(dokumentId, duplikat);
            }
        }

        /// <summary>
        /// Works only in a registered version. It builds an FA object whose Details come from
        /// GetDataFromDatabase(true), pairs it with the configured JPK entity and shows the export
        /// form modally; the using block disposes the form once the dialog closes.
        /// </summary>
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (!Configuration.ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }

            using (XtraFormDokumentListExport form = new XtraFormDokumentListExport())
            {
                ORM.Models.JPK.Podmiot podmiot = Configuration.AppConfiguration.Instance.PodmiotJPK;

                ORM.Models.JPK.FA fA = new ORM.Models.JPK.FA();

                try
                {
                    // Cursor.Current is reset in the finally block, so a failed query does not
                    // leave the wait cursor showing.
                    Cursor.Current = Cursors.WaitCursor;

                    var dokumentList = GetDataFromDatabase(true);

                    fA.Details = dokumentList;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }

                form.XtraUserControlDokumentyExport.LoadData(fA, podmiot);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps the gross-amount range ordered. When the lower bound is raised above the upper
        /// one, the upper bound is pulled up to match; for example, a from value of 500 with a to
        /// value of 200 sets to to 500. A null bound on either side changes nothing, because a
        /// lifted comparison with null is false.
        /// </summary>
        private void spinEditKwotaBruttoOd_EditValueChanged(object sender, EventArgs e)
        {
            decimal? valueFilterFrom = (decimal?)spinEditKwotaBruttoOd.EditValue;
            decimal? valueFilterTo = (decimal?)spinEditKwotaBruttoDo.EditValue;

            if (valueFilterTo != null)
            {
                if (valueFilterFrom > valueFilterTo)
                {
                    spinEditKwotaBruttoDo.EditValue = valueFilterFrom;
                }
            }
        }

        /// <summary>
        /// Applies the same rule to the date range: a start date later than the end date moves the
        /// end date to the start date, and a null bound changes nothing.
        /// </summary>
        private void dateEditFilterDateSince_EditValueChanged(object sender, EventArgs e)
        {
            DateTime? valueFilterDateFrom = (DateTime?)dateEditFilterDateSince.EditValue;
            DateTime? valueFilterDateTo = (DateTime?)dateEditFilterDateTo.EditValue;

            if (valueFilterDateTo != null)
            {
                if (valueFilterDateFrom > valueFilterDateTo)
                {
                    dateEditFilterDateTo.EditValue = valueFilterDateFrom;
                }
            }
        }

        /// <summary>
        /// The second check keeps the reset value -1 from ever matching, so no row counts as newly
        /// added after RefreshData.
        /// </summary>
        private bool IsNewlyAddedRow(int rowHandle)
        {
            return (rowHandle == _lastAddedItemRowHandle) && (_lastAddedItemRowHandle != -1);
        }

        /// <summary>
        /// Row handles are looked up in _highlightedItems, which RefreshData empties through
        /// ClearHighlightedItems.
        /// </summary>
        private bool IsHighlightedRow(int rowHandle)
        {
            return _highlightedItems.Contains(rowHandle);
        }

        private void dropDownButtonReports_Click(object sender, EventArgs e)
        {
            dropDownButtonReports.ShowDropDown();
        }
    }
}
