using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Imports;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.Reports;
using dorvaRel.UI;
using dorvaRel.UI.ERP.JPK;
using IReport;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Globalization;
using dorvaRel.Services.KSeF;



namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
#if GRID_VIEW_MAIN // Item and SelectedItems of another version, against a gridViewMain this class does not have; XtraUserControlDokumentList.KontrolkiIWyszukiwanie.cs holds them
        #region Własności

        #region Item

        public DokumentList Item
        {
            get { return gridViewMain.GetFocusedRow() as DokumentList; }
        }

        #endregion

        #region SelectedItems

        public List<DokumentList> SelectedItems
        {
            get
            {
                // Closing the editor first commits a pending cell edit, so the rows returned
                // reflect what the user has just typed.
                gridViewMain.CloseEditorForUpdating();

                var lista = new List<DokumentList>();

                foreach (var rowHandle in gridViewMain.GetSelectedRows())
                {
                    var row = gridViewMain.GetRow(rowHandle) as DokumentList;

                    // Rows that are not DokumentList, such as group rows, are left out, so the
                    // list may be shorter than the number of selected handles.
                    if (row != null)
                    {
                        lista.Add(row);
                    }
                }

                return lista;
            }
        }

        #endregion

        #endregion
#endif


        #region KSeF

        private async void StatusSesjiKSeF(string numerRef)
        {
            var statusResult = await KSeFService.Instance.OdczytajStatusSesji(numerRef);

            if (statusResult.CatchedException != null)
                throw statusResult.CatchedException;

            // Only code 100 counts as active here; the status read also reports closed sessions
            // with other codes, and these are shown as inactive.
            if (statusResult.Success && statusResult.ProcessingCode == 100)
            {
                // The validity date is formatted with the invariant culture, so it looks the same
                // whatever the regional settings are, for example "2024-01-31 23:59:00".
                ErrorSink.Instance.ShowAlert("Sesja KSeF jest aktywna - '" + numerRef + "'.\r\nWażna do: " + (statusResult.ValidUntil != null ? statusResult.ValidUntil.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "-"), "KSeF");
            }
            else
            {
                ErrorSink.Instance.ShowAlert(string.Format("Sesja KSeF jest nieaktywna - '{0}'.\r\nStan: {1}:{2}", numerRef, statusResult.ProcessingCode, statusResult.ProcessingDescription), "KSeF");
            }
        }

        private void OdczytajStatusyFaktur(List<KSeFService.InvoiceStatus> invoiceStatusList, string numerRefSesji, int[] dokIds)
        {            
            int ctL = 0;
            int ctA = 0;

            // A null or empty id array means every invoice in the session is processed and a
            // summary is shown; a non-empty array limits processing to those documents and shows
            // one alert per invoice instead.
            var selectedIds = (dokIds != null && dokIds.Length > 0);

            foreach (var invoiceStatus in invoiceStatusList)
            {
                // Counts every status read from the session, including invoices that have no
                // matching document in the database; for example 5 read and 3 matched gives "5"
                // and "3" in the summary.
                ctL++;

                string outNumerWewnetrzny = "";
                var dokId = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentIdByNumerRefDokKSeF(invoiceStatus.InvoiceReferenceNumber, out outNumerWewnetrzny);

                if (dokId != null)
                {
                    // Invoices whose reference number matches no document are skipped silently,
                    // and only counted as read.
                    if (!selectedIds || dokIds.Contains(dokId.Value))
                    {
                        ctA++;
                        // Alerts per invoice are shown only for a selected subset, so a
                        // whole-session update does not raise one alert for each invoice.
                        ZapiszInvoiceStatusDoBazy(numerRefSesji, dokId.Value, outNumerWewnetrzny, invoiceStatus, selectedIds);
                    }
                }
            }

            if (!selectedIds)
            {
                //Podsumowanie
                ErrorSink.Instance.ShowAlert(string.Format("Aktualizacja statusów faktur:\r\nLiczba odczytanych faktur: {0}\r\nZaktualizowanych: {1}", ctL, ctA), "KSeF");
            }
        }


        /// <summary>
        /// Used after a single send; alerts are always shown because only one document is involved.
        /// </summary>
        private void OdczytajStatusFaktury(KSeFService.InvoiceStatus invoiceStatus, string numerRefSesji)
        {
            string outNumerWewnetrzny = "";
            var dokId = ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentIdByNumerRefDokKSeF(invoiceStatus.InvoiceReferenceNumber, out outNumerWewnetrzny);

            if (dokId != null)
            {
                ZapiszInvoiceStatusDoBazy(numerRefSesji, dokId.Value, outNumerWewnetrzny, invoiceStatus, true);
            }
        }

        /// <summary>
        /// Code 200 marks the document as issued and stores its KSeF number; codes 400 to 499 mark
        /// it as faulty along with the hash of the rejected XML; any other code only raises an
        /// alert and leaves the database unchanged.
        /// </summary>
        private void ZapiszInvoiceStatusDoBazy(string numeRefSesji, int dokumentId, string numerFaktury, KSeFService.InvoiceStatus invoiceStatus, bool showAlertInfo)
        {
            if (invoiceStatus.ProcessingCode == 200)
            {
                if (showAlertInfo)
                {
                    ErrorSink.Instance.ShowAlert("Faktura " + numerFaktury + " została wystawiona.\r\nNumer KSeF: " + invoiceStatus.KSeFNumber, "KSeF");
                }

                dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoWystawionyWKSeF(dokumentId, ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko,
                    invoiceStatus.KSeFNumber, numeRefSesji, invoiceStatus.InvoiceReferenceNumber, invoiceStatus.InvoiceHash, (invoiceStatus.InvoicingMode != null ? invoiceStatus.InvoicingMode.ToLower() == "offline" : false));
            }
            else if (invoiceStatus.ProcessingCode >= 400 && invoiceStatus.ProcessingCode < 500)
            {
                if (showAlertInfo)
                {
                    ErrorSink.Instance.ShowAlert(string.Format("Faktura {0} została odrzucona!\r\nStan: {1}: {2}", numerFaktury, invoiceStatus.ProcessingCode, invoiceStatus.ProcessingDescription), "KSeF", true);
                }

                dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoBlednyWKSeF(dokumentId, ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko, invoiceStatus.InvoiceHash);
            }
            else
            {
                if (showAlertInfo)
                {
                    ErrorSink.Instance.ShowAlert(string.Format("Faktura {0} jest przetwarzana!\r\nStan: {1}: {2}", numerFaktury, invoiceStatus.ProcessingCode, invoiceStatus.ProcessingDescription), "KSeF");
                }
            }
        }

        private void OdczytajStatusyFakturFormResult(KSeFService.SessionStatusResult result, int[] dokIds)
        {
            //Wyświetlam informację
            int ctFaktury = result.InvoiceStatusList.Count;
            // These counts are only for the summary alert; the database is updated separately by
            // OdczytajStatusyFaktur.
            int ctPoprawnie = result.InvoiceStatusList.Where(w => w.ProcessingCode == 200).Count();
            int ctBledne = result.InvoiceStatusList.Where(w => w.ProcessingCode >= 400 && w.ProcessingCode <= 500).Count();

            ErrorSink.Instance.ShowAlert(string.Format("Podsumowanie sesji KSeF:\r\nLiczba przesłanych faktur: {0}\r\nLiczba poprawnych: {1}\r\nLiczba błędnych: {2}", ctFaktury, ctPoprawnie, ctBledne), "KSeF");

            //Czytam i zapisuje status do bazy
            OdczytajStatusyFaktur(result.InvoiceStatusList, result.ReferenceNumber, dokIds);

            RefreshData();
        }

        private void StatusPodanejSesjiKSeFiFaktur(string numerRefSesji, bool withDetails, int[] dokIds = null)
        {
            StatusyPodanychSesjiKSeFiFaktur(new string[] { numerRefSesji }, withDetails, dokIds);
        }

        private async void StatusyPodanychSesjiKSeFiFaktur(string[] numeryRefSesji, bool withDetails, int[] dokIds = null)
        {
            try
            {
                // Sessions are checked one after another, so each session's alerts and database
                // updates finish before the next one is read.
                foreach (var numerRefSesji in numeryRefSesji)
                {
                    var result = await KSeFService.Instance.OdczytajStatusSesji(numerRefSesji, withDetails);

                    // Codes 100, 170 and 200 are the session states handled here, reported as
                    // open, closed, and closed and processed; each still reads the invoice
                    // statuses when details are requested.
                    if (result.Success && result.ProcessingCode == 100)
                    {
                        ErrorSink.Instance.ShowAlert("Sesja KSeF jest otwarta - '" + numerRefSesji + "'.", "KSeF");

                        if (withDetails)
                        {
                            OdczytajStatusyFakturFormResult(result, dokIds);
                        }
                    }
                    else if (result.Success && result.ProcessingCode == 170)
                    {
                        ErrorSink.Instance.ShowAlert("Sesja KSeF jest zamknięta - '" + numerRefSesji + "'.", "KSeF");

                        if (withDetails)
                        {
                            OdczytajStatusyFakturFormResult(result, dokIds);
                        }
                    }
                    else if (result.Success && result.ProcessingCode == 200)
                    {
                        ErrorSink.Instance.ShowAlert("Sesja KSeF jest zamknięta i przetworzona pomyślnie - '" + numerRefSesji + "'.", "KSeF");

                        if (withDetails)
                        {
                            OdczytajStatusyFakturFormResult(result, dokIds);
                        }
                    }
                    else
                    {
                        // A stored exception takes priority over the generic "inactive" message,
                        // so a transport failure is not shown as an inactive session.
                        if (result.CatchedException != null)
                            throw result.CatchedException;

                        ErrorSink.Instance.ShowAlert(string.Format("Sesja KSeF jest nieaktywna ({0}) - '{1}'.", result.ProcessingCode, numerRefSesji), "KSeF");

                        if (withDetails)
                        {
                            OdczytajStatusyFakturFormResult(result, dokIds);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }



        private async void ZamknijSesjeKSeF()
        {
            // Closing is attempted only when the service reports an open session; otherwise only a
            // warning is shown and no service call is made.
            if (KSeFService.Instance.CzySesjaOtwarta())
            {
                try
                {                    
                    var result = await KSeFService.Instance.ZamknijSesje();

                    if (result.Success)
                    {
                        ErrorSink.Instance.ShowAlert("Sesja KSeF została zakończona - '" + result.ReferenceNumber + "'.", "KSeF");
                    }
                    else
                    {
                        if (result.CatchedException != null)
                            throw result.CatchedException;
                        else
                            throw new Exception("Sesja KSeF nie została poprawnie zakończona.");
                    }
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                
                XtraMessageBox.Show("Brak aktywnych sesji KSeF.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private async void PobierzFaktureZKSeF(string numerKSeF)
        {
            try
            {
                var result = await KSeFService.Instance.PobierzFakture(numerKSeF);

                if (!result.Success)
                {
                    if (result.CatchedException != null)
                        throw result.CatchedException;
                    else
                        throw new Exception("Faktura '" + numerKSeF + "' nie została pobrana z KSeF.");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private async void WyslijFaktureDoKSeF(DokumentDetails dd, bool withStatusCheck)
        {
            try
            {
                if (KSeFService.Instance.CzySesjaOtwarta())
                {
                    if (KSeFService.Instance.CzySesjaAktywna())
                    {
                        // The interactive session is verified before sending, so a send never
                        // starts on a session that the two local checks above still report as
                        // usable.
                        await KSeFService.Instance.WeryfikujSesjeInteraktywna();

                        bool trybOfline = false;
                        
                        if (dd.DataWystawieniaDokumentu != null)
                        {
                            // A document dated before today is always sent in offline mode,
                            // whatever the stored flag says; the flag below can only switch
                            // offline on, never off.
                            if (dd.DataWystawieniaDokumentu.Value.Date < DateTime.Today.Date)
                            {
                                //Jeżeli data faktury jest starsza niż dzisiejszy dzień, korzystamy z trybu offline.
                                trybOfline = true;
                            }
                        }

                        // A stored offline flag forces offline mode even for a document dated
                        // today, so a document dated today goes online only when the flag is null
                        // or false.
                        if(dd.TrybOfflineKSeF != null)
                        {
                            if (dd.TrybOfflineKSeF.Value)
                            {
                                trybOfline = true;
                            }
                        }

                        // The hash of the previously rejected XML image goes along with the new
                        // image, so a resend can be tied to the earlier failed attempt.
                        var result = await KSeFService.Instance.WyslijFakture(dd.ObrazXMLKSeF, trybOfline, dd.HashBlednegoObrazuXMLKSeF);

                        if (!result.Success)
                        {
                            if (result.CatchedException != null)
                                throw result.CatchedException;
                            else
                                throw new Exception("Wystąpił problem z przekazaniem faktury '" + dd.NumerWewnetrzny + "' do KSeF!\r\nStatus: nieokreślony.");
                        }
                        else
                        {
                            ErrorSink.Instance.ShowAlert("Faktura '" + dd.NumerWewnetrzny + "' została przekazana do KSeF.\r\nZweryfikuj finalny status eFaktury przed zamknięciem sesji.", "KSeF");

                            //Zapisuje informację o przekazaniu faktury do KSeF
                            dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoPrzekazanyDoKSeF(dd.Id,
                                result.ENV, result.SessionReferenceNumber, result.Hash, result.InvoiceReferenceNumber);

                            //Jest uruchamiany proces pobrania statusu faktury
                            try
                            {                                
                                if (withStatusCheck)
                                {
                                    //Odczekuję i pobieram status faktury 
                                    await Task.Delay(ConfigurationManager.Instance.KSeFSettings.InvoiceStatusDelay);

                                    var statusResult = await KSeFService.Instance.OdczytajStatusFaktury(result.SessionReferenceNumber, result.InvoiceReferenceNumber);

                                    if (!statusResult.Success)
                                    {
                                        if (statusResult.CatchedException != null)
                                            throw statusResult.CatchedException;
                                        else
                                            throw new Exception("Wystąpił problem z odczytem statusu faktury '" + dd.NumerWewnetrzny + "' przekazanej do KSeF!\r\nStatus: nieokreślony.");
                                    }
                                    else
                                    {
                                        //Zapisuję status i odpowiednie informacje w bazie danych.
                                        OdczytajStatusFaktury(statusResult.InvoiceStatus, statusResult.ReferenceNumber);
                                    }
                                }
                            }
                            finally
                            {
                                RefreshData();
                            }
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Brak aktywnych sesji KSeF. Otwórz nową sesję.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    XtraMessageBox.Show("Brak otwartych sesji KSeF. Otwórz nową sesję.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        

        #endregion


        #region Metody publiczne

        #region PodgladWydruku

        public void PodgladWydruku()
        {
            if (Item != null)
            {
                ShowPrintPreview(Item.Id, false);
            }
        }

        #endregion

        #region KlonujFakture

        public void KlonujFakture()
        {
            if (Item != null)
            {
                if (Item.TypDokumentuKod == "PRO" || Item.TypDokumentuKod == "PROV" ||
                    Item.TypDokumentuKod == "FS" || Item.TypDokumentuKod == "FVS")
                {
                    var id = -1;
                    XtraFormDokumentDetails.DokumentActions dokumentActions = null;
                    using (XtraFormDokumentDetails xtraForm = new XtraFormDokumentDetails())
                    {
                        var dok = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                        // CloneSetup prepares the loaded document to be saved as a new copy; only
                        // pro-formas and sales invoices can be cloned.
                        dok.CloneSetup();

                        xtraForm.XtraUserControlDokumentDetails.LoadData(dok);

                        if (xtraForm.ShowDialog() == DialogResult.OK)
                        {
                            id = xtraForm.XtraUserControlDokumentDetails.Item.Id;
                            dokumentActions = xtraForm.GetDokumentActions();

                            RefreshData();
                            SetItemFocus(id, true);
                        }
                    }

                    // This runs after the form is disposed; when the dialog was cancelled the id
                    // stays -1 and the actions stay null.
                    PerformDokumentActions(id, dokumentActions);
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybranego typu dokumentu nie można powielić.");
                }
            }
        }

        #endregion


        #region KorygujFakture

        public void KorygujFakture()
        {
            if (Item != null)
            {
                if (Item.TypDokumentuKod == "FS" || Item.TypDokumentuKod == "FVS"
                    || Item.TypDokumentuKod == "FZ" || Item.TypDokumentuKod == "FVZ")
                {
                    // A document already sent to KSeF, with status "P" or "1", can be corrected
                    // only once its KSeF number is filled in, because the correction has to refer
                    // to it.
                    if (Item.StatusKSeF == "P" || Item.StatusKSeF == "1")
                    {
                        if(string.IsNullOrEmpty(Item.NumerKSeF))                        
                        {
                            XtraMessageBox.Show("Aby skorygować dokument przesłany do KSeF musisz najpierw uzupełnić jego numer KSeF.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }

                    DokumentDetails dokopy = null; 

                    // An existing correction does not block a new one; the user is only asked to
                    // confirm, with "No" as the default button.
                    if (dorvaRelRepository.Instance.Dokumenty.CzyIstniejeDokumentKorygyjacy(Item.Id, out dokopy))
                    {
                        if (XtraMessageBox.Show("Istnieje już dokument korekty - " + dokopy.NumerWewnetrzny + ".\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }

                    // Stock levels are not corrected automatically, so the user must confirm that
                    // they will post the stock effect on the correction themselves.
                    if(Item.SkutekMagazynowy)
                    {
                        if(XtraMessageBox.Show("Stany magazynowe dla pozycji z tego dokumentu nie zostaną skorygowane automatycznie.\r\nPamiętaj o wywołaniu skutku magazynowego na korekcie.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }

                    var id = -1;
                    XtraFormDokumentDetails.DokumentActions dokumentActions = null;
                    using (XtraFormDokumentDetails xtraForm = new XtraFormDokumentDetails())
                    {
                        int dokumentId = Item.Id;
                        var dok = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);

                        // The id is taken before the dialog opens, so the correction refers to the
                        // document focused when the action began, even if the focus changes later.
                        dok.CorrectSetup(dokumentId, Item);

                        xtraForm.XtraUserControlDokumentDetails.LoadData(dok);

                        if (xtraForm.ShowDialog() == DialogResult.OK)
                        {
                            id = xtraForm.XtraUserControlDokumentDetails.Item.Id;
                            dokumentActions = xtraForm.GetDokumentActions();

                            RefreshData();
                            SetItemFocus(id, true);
                        }
                    }

                    PerformDokumentActions(id, dokumentActions);
                }
                else
                {
                    XtraMessageBox.Show("Wybranego typu dokumentu nie można korygować.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        #endregion

        #region KonwertujProformeNaFakture

        public void KonwertujProformeNaFakture()
        {
            if (Item != null)
            {
                if (Item.TypDokumentuKod == "PROV" || Item.TypDokumentuKod == "PRO")
                {
                    var id = -1;
                    XtraFormDokumentDetails.DokumentActions dokumentActions = null;
                    using (XtraFormDokumentDetails xtraForm = new XtraFormDokumentDetails())
                    {
                        //Pobranie proformy
                        var dok = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                        //Przetworzenie danych do faktury
                        dok.SetNew();
                        dok.DokumentPowiazanyId = Item.Id;
                        // The pro-forma's flags for excluding booking and excluding VAT deduction
                        // are cleared, because the resulting invoice is booked and its VAT is
                        // deductible.
                        dok.NiePodlegaKsiegowaniu = false;
                        dok.NieOdliczajVAT = false;

                        // PRO becomes FS and PROV becomes FVS; no other types reach this point
                        // because of the check above.
                        if (Item.TypDokumentuKod == "PRO")
                            dok.TypDokumentuKod = "FS";
                        else if (Item.TypDokumentuKod == "PROV")
                            dok.TypDokumentuKod = "FVS";

                        dok.Atrybuty.ForEach(e => { e.SetNew(); });

                        dok.Pozycje.ForEach(e =>
                        {
                            e.SetNew();
                        });


                        xtraForm.XtraUserControlDokumentDetails.LoadData(dok);

                        if (xtraForm.ShowDialog() == DialogResult.OK)
                        {
                            id = xtraForm.XtraUserControlDokumentDetails.Item.Id;
                            dokumentActions = xtraForm.GetDokumentActions();

                            RefreshData();
                            SetItemFocus(id, true);
                        }
                    }

                    PerformDokumentActions(id, dokumentActions);
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybranego typu dokumentu nie można konwertować do faktury.");
                }
            }
        }

        #endregion


        #region WywolajSkutekMagazynowy

        private void WywolajSkutekMagazynowy()
        {
            // Runs only when the document has no stock effect yet, so a second posting from the
            // list cannot happen; the reverse operation below requires the opposite state.
            if (Item != null && !Item.SkutekMagazynowy)
            {
                if (XtraMessageBox.Show("Czy na pewno chcesz wywołać skutek magazynowy dla dokumentu - " + Item.NumerWewnetrzny + "?",
                    dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The full document is loaded again because the list row does not hold the
                    // items that the stock operation needs.
                    var doc = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                    dorvaRelRepository.Instance.Magazyn.WywolajWycofajSkutekMagazynowy(doc, false);

                    RefreshData();
                }
            }
        }

        #endregion

        #region WycofajSkutekMagazynowy

        private void WycofajSkutekMagazynowy()
        {
            if (Item != null && Item.SkutekMagazynowy)
            {
                if (XtraMessageBox.Show("Czy na pewno chcesz wycofać skutek magazynowy dla dokumentu - " + Item.NumerWewnetrzny + "?",
                    dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    var doc = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(Item.Id);

                    // The second argument chooses reversing rather than posting, using the same
                    // repository call as posting.
                    dorvaRelRepository.Instance.Magazyn.WywolajWycofajSkutekMagazynowy(doc, true);

                    RefreshData();
                }
            }
        }

        #endregion


        #region IdentyfikujNierozliczonaPlatnosc

        private void IdentyfikujNierozliczonePlatnosciDlaDokumentow()
        {
            // SelectedItems closes the active editor and builds a new list on each access, so the
            // selection is read again in the loop below.
            if (SelectedItems.Select(s => s.Id).ToArray().Length > 0)
            {
                var result = false;

                foreach (var doc in SelectedItems)
                {
                    var operacjaFinansowa = dorvaRelRepository.Instance.Dokumenty.IdentyfikujNierozliczonaOperacjeFinansowaDlaDokumentu(doc.Id, false,
                        ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwotaNumerDokumentu,
                        ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwota,
                        ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNumerDokumentu,
                        ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNIP);

                    if (operacjaFinansowa != null)
                    {
                        // The result is set as soon as any payment is found, even if the user
                        // answers "No", so the "no matching operations" message appears only when
                        // nothing matched at all.
                        result = true;

                        var res = XtraMessageBox.Show(string.Format("Zidentyfikowano płatność w kwocie {0} o treści:\r\n\r\n{1}\r\n\r\ndla dokumentu w kwocie {2}:\r\n{3}\r\n{4}\r\n\r\nCzy oznaczyć dokument '{5}' jako opłacony z datą zapłaty jak na dokumencie finansowym?\r\nCzy oznaczyć operację finansową '{6}' jako rozliczoną?\r\n\r\nKliknij 'Anuluj', aby przerwać operację.",
                            operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT,
                            operacjaFinansowa.Opis.ToUpper(),
                            doc.WartoscBrutto,
                            doc.KontrahentNazwa.ToUpper(),
                            doc.NumerDokumentu,
                            doc.NumerDokumentu,
                            operacjaFinansowa.NumerWewnetrzny),
                            dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (res == DialogResult.Yes)
                        {
                            dorvaRelRepository.Instance.Dokumenty.SetDokumentOperacjaFinansowaOplaconoRozliczonoKontrahent(doc.Id, operacjaFinansowa.Id, true,
                                ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscAktualizujPoleTytulem);

                            // The payment date from the financial operation's booking date is set
                            // only when the document has no payment date yet; an existing date is
                            // kept.
                            if(doc.DataZaplaty == null)
                            {
                                dorvaRelRepository.Instance.Dokumenty.OznaczDokumentJakoOplaconyZDataZaplatyByIdsNative(new int[] { doc.Id }, operacjaFinansowa.DataKsiegowania);
                            }
                        }
                        else if (res == DialogResult.Cancel)
                        {
                            // Cancel stops the whole batch; documents already confirmed stay
                            // settled and the grid is still refreshed.
                            break;
                        }
                    }
                }

                if (result == true)
                {
                    this.RefreshData();
                }
                else
                {
                    XtraMessageBox.Show("Brak pasujących nierozliczonych operacji finansowych.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                XtraMessageBox.Show("Zaznacz przynajmniej jeden dokument.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void IdentyfikujNierozliczonaPlatnosc()
        {
            if (Item != null)
            {
                var operacjaFinansowa = dorvaRelRepository.Instance.Dokumenty.IdentyfikujNierozliczonaOperacjeFinansowaDlaDokumentu(Item.Id, false,
                    ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwotaNumerDokumentu,
                    ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKontrahentKwota,
                    ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNumerDokumentu,
                    ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscByKwotaNIP);

                if (operacjaFinansowa != null)
                {
                    if (XtraMessageBox.Show(string.Format("Zidentyfikowano płatność w kwocie {0} o treści:\r\n\r\n{1}\r\n\r\nCzy oznaczyć dokument '{2}' jako opłacony?\r\nCzy oznaczyć operację finansową '{3}' jako rozliczoną?",
                        operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT,
                        operacjaFinansowa.Opis, 
                        Item.NumerDokumentu,
                        operacjaFinansowa.NumerWewnetrzny),
                        dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)                        
                    {
                        // Unlike the batch version, the single-document version does not set a
                        // payment date from the booking date.
                        dorvaRelRepository.Instance.Dokumenty.SetDokumentOperacjaFinansowaOplaconoRozliczonoKontrahent(Item.Id, operacjaFinansowa.Id, true,
                            ConfigurationManager.Instance.OperacjeFinansoweSettings.IdentyfikujPlatnoscAktualizujPoleTytulem);

                        this.RefreshData();
                    }
                }
                else
                {
                    XtraMessageBox.Show("Brak pasującej płatności dla wybranego dokumentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #endregion


        #endregion
    }
}
