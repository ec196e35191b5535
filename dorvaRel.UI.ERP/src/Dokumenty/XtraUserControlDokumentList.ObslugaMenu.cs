using DevExpress.Data;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.Reports;
using dorvaRel.Services;
using dorvaRel.UI;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DB = dorvaRel.ORM.dorvaRelRepository;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using System.IO;
using emSzmalPSPLinks.Common;
using System.Security.Cryptography;
using dorvaRel.Services.KSeF;
using DevExpress.XtraRichEdit.Import.OpenXml.Internal;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraRichEdit;
using IReport;
using dorvaRel.Reports.ERP.Raporty;
using dorvaRel.UI.ERP.JPK;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
        private void barButtonItemReports_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if ( ItemsIds == null )
                return;

            // The menu item's Tag must hold a report GUID string. A missing Tag throws
            // NullReferenceException, and a malformed one throws FormatException.
            IReport.IReport reportBase = IReport.ReportHelper.CreateFromReportGUID ( Guid.Parse ( e.Item.Tag.ToString() ), "" );

            object data = null;
            // Data is matched on the exact runtime type, so a subclass of either report type gets
            // no data and reaches the throw below.
            if ( reportBase.GetType ( ) == typeof ( XtraReportSprzedazWgAsortymentu ) ) data = dorvaRelRepository.Instance.Dokumenty.ReportSprzedazWgAsortymentu ( ItemsIds);
            else if ( reportBase.GetType ( ) == typeof ( XtraReportSprzedazWgKontrahenta ) ) data = dorvaRelRepository.Instance.Dokumenty.ReportSprzedazWgKontrahenta ( ItemsIds );

            // Any report type other than the two sales reports ends here with an exception, before
            // any preview is opened.
            if(data == null)            
                throw new NullReferenceException("Brak danych dla wybranego raportu.");

            reportBase.Report.LoadData ( data );

            if ( reportBase != null ) 
                XtraFormReportPreview.OpenForm ( reportBase );
        }

        private void barButtonItemSetDokumentyJakoOplacone_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            OznaczDokumentyJakoOplacone();
        }

        private void barButtonItemSetDokumentyJakoOplaconeIDateZaplaty_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            OznaczDokumentyJakoOplaconeZDataZaplaty ( );
        }

        private void barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            MarkItemsNieWpisaneDoEwidencjiPrzychodowByDokumentPowiazanyId ( );
        }

        private void barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            MarkItemsNieWpisaneDoEwidencjiPrzychodowByNumerDokumentu ( );
        }

        private void barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            MarkItemsNieWpisaneDoKPIRByDokumentPowiazanyId ( );
        }

        private void barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MarkItemsNieWpisaneDoKPIRByNumerDokumentu();
        }

        private void barButtonItemMarkDocumentsNotInRejestrVATByDokumentPowiazany_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            MarkItemsNieWpisaneDoRejestruVATByDokumentPowiazanyId ( );
        }

        private void barButtonItemMarkDocumentsNotInRejestrVATByNumerDokumentu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MarkItemsNiewWpisaneDoRejestruVATByNumerDokumentu();
        }

        private void barButtonItemMarkDocumentsBezRozrachunkuByDokumentRozrachunkuId_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            MarkItemsBezRozrachunkuByDokumentRozrachunkuId ( );
        }

        private void barButtonItemIdentyfikujPlatnosci_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            IdentyfikujNierozliczonePlatnosciDlaDokumentow ( );
        }
        //----------------------------------------
        // KSeF
        //----------------------------------------

        private void barButtonItemKSeFOtworzSesje_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            OtworzSesjeKSeF ( );
        }

        private void barButtonItemKSeFZamknijSesje_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            ZamknijSesjeKSeF ( );
        }

        private void barButtonItemStatusAktywnejSesjiKSeF_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // An empty or null session reference means no session is open in the application, so
            // the user is only alerted.
            if ( !string.IsNullOrEmpty ( KSeFService.Instance.NumerRefSesji ) )
            {
                StatusSesjiKSeF ( KSeFService.Instance.NumerRefSesji );
            }
            else
            {
                ErrorSink.Instance.ShowAlert ( "Brak aktywnej sesji KSeF w aplikacji.", "KSeF", false, null, null, true );
            }
        }

        private void barButtonItemStatusyFakturAktywnejSesjiKSeF_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if ( !string.IsNullOrEmpty ( KSeFService.Instance.NumerRefSesji ) )
            {
                StatusPodanejSesjiKSeFiFaktur ( KSeFService.Instance.NumerRefSesji, withDetails: true );
            }
            else
            {
                ErrorSink.Instance.ShowAlert ( "Brak aktywnej sesji KSeF w aplikacji.", "KSeF", false, null, null, true );
            }
        }

        private void barButtonItemStatusyFakturDowolnejSesjiKSeF_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Clipboard access can throw when another process holds the clipboard. The empty catch
            // leaves containsText false, so that case reports an empty clipboard instead of
            // raising an error.
            bool containsText = false;
            string ksefSessionreferenceNumber = "";

            try
            {
                containsText = Clipboard.ContainsText ( );
                if ( containsText )
                {
                    ksefSessionreferenceNumber = Clipboard.GetText ( TextDataFormat.UnicodeText );
                }
            }
            catch
            {
            }


            if ( containsText )
            {
                string sessionReferenceNumber = null;
                // The clipboard text is validated and normalized into sessionReferenceNumber. Only
                // the normalized value is passed on, never the raw clipboard text.
                if ( KSeFService.IsValidNumerRefSesjiKSeF ( ksefSessionreferenceNumber, ref sessionReferenceNumber ) )
                {
                    StatusPodanejSesjiKSeFiFaktur ( sessionReferenceNumber, withDetails: true );
                }
                else
                {
                    ErrorSink.Instance.ShowAlert ( "Niepoprawny numer ref. sesji KSeF.", "KSeF", false, null, null, true );
                }
            }
            else
            {
                ErrorSink.Instance.ShowAlert ( "Brak numer ref. sesji KSeF w schowku.", "KSeF", false, null, null, true );
            }
        }

        private void barButtonItemPobierzFakture_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool containsText = false;
            string ksefNumber = "";

            try
            {
                containsText = Clipboard.ContainsText();
                if (containsText)
                {
                    ksefNumber = Clipboard.GetText(TextDataFormat.UnicodeText);
                }
            }
            catch
            {
            }


            if (containsText)
            {
                string ksefNum = null;
                // The raw clipboard text is checked and the normalized number is written to
                // ksefNum, which is then used for the download.
                if (KSeFService.IsValidNumerKSeF(ksefNumber, ref ksefNum, true))
                {
                    PobierzObrazFakturyZKSeF(ksefNum);
                }
                else
                {
                    ErrorSink.Instance.ShowAlert("Niepoprawny numer KSeF.", "KSeF", false, null, null, true);
                }
            }
            else
            {
                ErrorSink.Instance.ShowAlert("Brak numeru KSeF w schowku.", "KSeF", false, null, null, true);
            }
        }

        /// <summary>
        /// Runs as async void, so an exception rethrown after the await cannot be caught by the
        /// click handler that called this method. It surfaces on the UI synchronization context
        /// instead.
        /// </summary>
        private async void PobierzObrazFakturyZKSeF(string numerKsef)
        {
            var rr = await KSeFService.Instance.PobierzFakture(numerKsef);

            // A captured exception takes precedence over Success. A result that carries an
            // exception is rethrown even if Success is set, so the alert below is shown only when
            // no exception was captured.
            if ( rr.CatchedException != null)
            {
                throw rr.CatchedException;
            }

            if (rr.Success)
            {
                ErrorSink.Instance.ShowAlert("Pobrano obraz faktury z KSeF: " + rr.Hash, "KSeF", false, null, null, true);
            }
            else
            {
                ErrorSink.Instance.ShowAlert("Nie pobrano faktury z KSeF.", "KSeF", false, null, null, true);
            }
        }

        private void barButtonItemStatusyFakturZListyKSeF_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if ( SelectedItems.Count > 0 )
            {
                // Only documents from the currently active KSeF environment are kept. Selected
                // documents from other environments are dropped silently, so selectedIds can be
                // empty even when something is selected.
                int[] selectedIds = SelectedItems.Where( ( w ) =>  w.SrodowiskoKSeF == KSeFService.Instance.ENV ).Select(s => s.Id).ToArray();

                string[] viewSesjaNrRef = dorvaRelRepository.Instance.Dokumenty.GetSesjeRefKSeFByDokumentIds ( selectedIds );

                // An empty result covers both cases: no selected document came from the active
                // environment, or none of them has a session reference.
                if ( viewSesjaNrRef.Length > 0 )
                {
                    // The selected ids are passed as a filter so that the statuses shown are
                    // limited to these documents, not every invoice in the sessions.
                    StatusyPodanychSesjiKSeFiFaktur ( viewSesjaNrRef, withDetails: true, dokIds: selectedIds );
                }
                else
                {
                    XtraMessageBox.Show ( "Żaden z zaznaczonych dokumentów nie posiada identyfikatora sesji KSeF pochodzącego z aktywnego środowiska KSeF.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }
            }
            else
            {
                XtraMessageBox.Show ( "Zaznacz przynajmniej jeden dokument z listy.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        private void barButtonItemKSeFWczytajUPO_ItemClick ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            WczytajNumeryKSeFzUPO ( );
        }


        private void dropDownButtonKSeF_Click(object sender, EventArgs e)
        {
            dropDownButtonKSeF.ShowDropDown();
        }


        private void barCheckItemInvoingMode_CheckedChanged ( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Both mode handlers produce the same label apart from the suffix. "WYŁ." is shown
            // when no KSeF environment is configured.
            if ( barCheckItemInvoicingModeOnline.Checked )
            {
                dropDownButtonKSeF.Text = "KSeF - " + ( string.IsNullOrEmpty ( ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko ) ? "WYŁ." : ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko ) + " - online";
            }
            else if ( barCheckItemInvoicingModeOffline.Checked )
            {
                dropDownButtonKSeF.Text = "KSeF - " + ( string.IsNullOrEmpty ( ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko ) ? "WYŁ." : ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko ) + " - offline";
            }
        }

        private void barCheckItemInvoicingModeOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            KSeFService.Instance.TrybFakturowaniaOffline = false; // online
        }

        private void barCheckItemInvoicingModeOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            KSeFService.Instance.TrybFakturowaniaOffline = true; // offline
        }

        private void barButtonItemWizualizacjaEFakturyZPliku_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // DefaultExt receives a filter-style string, but it is assigned to DefaultExt, not
                // Filter, so the dialog lists files without that filter.
                dialog.DefaultExt = "*.xml|Plik e-Faktury (*.xml)";
                if(dialog.ShowDialog() == DialogResult.OK)
                {
                    // The whole file is read into memory as text, using the encoding
                    // File.ReadAllText detects from the byte order mark and otherwise UTF-8.
                    var xml = File.ReadAllText(dialog.FileName);

                    OtworzWizualizacjeHTMLeFaktury(xml);
                }
            }
        }



        private void barButtonItemWizualizacjaEFakturyZKSeF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Null from the input box, for example when it is cancelled, becomes an empty string
            // so that validation can reject it.
            string numer = XtraInputBox.Show(this, "Podaj numer KSeF e-Faktury:", dorvaRelUI.MainFormAppName, "") ?? "";

            // The same variable is both the input and the ref output, so after a successful check
            // numer holds the normalized number.
            if (KSeFService.IsValidNumerKSeF(numer, ref numer, true))
            {
                PobierzIWizualizujEFakture(numer);
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Podaj poprawny numer KSeF e-Faktury.");
            }
        }

        private async void PobierzIWizualizujEFakture(string numerKSeF)
        {
            // The await resumes on the UI thread, which lets OtworzWizualizacjeHTMLeFaktury below
            // touch controls directly.
            var rr = await KSeFService.Instance.PobierzFakture(numerKSeF);

            // When the download fails and no exception was captured, a new exception naming the
            // KSeF number is thrown, so a failure is never silently skipped.
            if (!rr.Success)
            {
                if (rr.CatchedException != null)
                    throw rr.CatchedException;
                else
                    throw new Exception("Faktura '" + numerKSeF + "' nie została pobrana z KSeF.");
            }

            string xml = rr.ObrazXML;

            OtworzWizualizacjeHTMLeFaktury(xml);
        }



        private void barSubItemListaZakupowychAktualnyMiesiac_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // First day of the current month. For example, on 17 March 2025 this gives 1 March and
            // the next line gives 31 March.
            DateTime dataOd = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).Date;
            DateTime dataDo = new DateTime(dataOd.Year, dataOd.Month, DateTime.DaysInMonth(dataOd.Year, dataOd.Month)).Date;

            PobierzListeZakupowych(dataOd, dataDo, barSubItemListaZakupowychAktualnyMiesiac);
        }

        private void barSubItemListaZakupowychPoprzedniMiesiac_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Moving back from the first of the month, not from today, keeps the day valid. For
            // example, 31 March becomes 1 March and then 1 February, and the next line gives the
            // last day, 28 or 29 February.
            DateTime dataOd = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1).Date;
            DateTime dataDo = new DateTime(dataOd.Year, dataOd.Month, DateTime.DaysInMonth(dataOd.Year, dataOd.Month)).Date;

            PobierzListeZakupowych(dataOd, dataDo, barSubItemListaZakupowychPoprzedniMiesiac);
        }
        /// <summary>
        /// Async void, so the caller returns before the dialog data arrives. A null result means
        /// nothing is previewed or printed; bsiParent is not read here.
        /// </summary>
        private async void PobierzListeZakupowych(DateTime dataOd, DateTime dataDo, BarSubItem bsiParent)
        {
            var daneListyZakupowych = await DialogListaZakupowych.PobierzListeZakupowych(dataOd, dataDo);
            if(daneListyZakupowych != null)
                PrintoutService.PreviewOrPrint(daneListyZakupowych.ReportBase);
        }


        private void BbiKopiujKSeF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The Tag is expected to hold the KSeF number as a string. A non-string Tag throws
            // InvalidCastException, while null or empty copies nothing.
            var tag = (string)e.Item.Tag;
            if ( !string.IsNullOrEmpty( tag) )
            {
                Clipboard.SetText( tag, TextDataFormat.UnicodeText );
            }
        }

        private void FakturaZakupowa_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tag = (string)e.Item.Tag;
            // The Tag is passed without checking, so an invalid or empty value only fails inside
            // the download as a thrown exception.
            PobierzIWizualizujEFakture( tag );
        }

#if DOKUMENT_LIST_MENU_DISPOSE // XtraUserControlDokumentList.Designer.cs holds Dispose
        protected override void Dispose ( bool disposing )
        {
            // Disposing is true only when called explicitly. Managed designer components are
            // released only in that case and never from a finalizer.
            if ( disposing && ( components != null ) )
            {
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }
#endif
    }
}
