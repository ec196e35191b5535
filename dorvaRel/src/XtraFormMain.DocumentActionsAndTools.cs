/*
 * Handles the main form's document, settlement, archive, information, option and task-counter
 * commands. The three FormClosed handlers for document-details forms read the edited document's Id
 * and its requested follow-up actions, then pass them to PerformDokumentActions, which runs each
 * flagged action in a fixed order. Most bar-button handlers create a new window on every click and
 * show it non-modally. The spreadsheet import needs a selected account. It collects rows in a
 * modal dialog, builds an importer bound to that account, and hands both to a separate non-modal
 * import list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using dorvaRel.Base;
using dorvaRel.Classes;
using dorvaRel.Classes.TrustedDevice;
using dorvaRel.Classes.WebBrowser;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.UI;
using dorvaRel.UI.ERP.JPK;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.WykazSrodkowTrwalych;
using dorvaRel.Utils;
using DevExpress.XtraBars.Docking;
using dorvaRel.UI.ERP;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Rozrachunki;

namespace dorvaRel
{
	public partial class XtraFormMain : MyXtraForm
	{
		#region Dokument

        /// <summary>
        /// The follow-up actions run only when the details form closed with DialogResult.OK; any
        /// other result discards them. The sender must be an XtraFormDokumentDetails, otherwise the
        /// cast throws InvalidCastException.
        /// </summary>
        void DokumentDetailsPROV_FormClosed(object sender, FormClosedEventArgs e)
        {
            var f = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender);
            if (f.DialogResult == DialogResult.OK)
            {
                // The Id is read after the dialog closes, so it is the Id of the item as the
                // details control holds it at that point.
                int dokumentId = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender).XtraUserControlDokumentDetails.Item.Id;
                var dokumentActions = f.GetDokumentActions();
                PerformDokumentActions(dokumentId, dokumentActions);
            }
        }

        /// <summary>
        /// Same flow as the handler above, wired to a different document kind.
        /// </summary>
        void DokumentDetailsPRO_FormClosed(object sender, FormClosedEventArgs e)
        {
            var f = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender);
            if (f.DialogResult == DialogResult.OK)
            {
                int dokumentId = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender).XtraUserControlDokumentDetails.Item.Id;
                var dokumentActions = f.GetDokumentActions();
                PerformDokumentActions(dokumentId, dokumentActions);
            }
        }

        /// <summary>
        /// Same flow as the two handlers above, for a third document kind.
        /// </summary>
        void DokumentDetailsFVZ_FormClosed(object sender, FormClosedEventArgs e)
        {
            var f = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender);
            if (f.DialogResult == DialogResult.OK)
            {
                int dokumentId = ((dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentDetails)sender).XtraUserControlDokumentDetails.Item.Id;
                var dokumentActions = f.GetDokumentActions();
                PerformDokumentActions(dokumentId, dokumentActions);
            }
        }


		/// <summary>
		/// A null actions object does nothing. Each flag is checked on its own, so several actions
		/// can run one after another for the same document. The order is print, preview, PDF, FA
		/// XML export, then the EWP, KPIR and VAT register imports. The static helpers get false as
		/// their second argument.
		/// </summary>
		private void PerformDokumentActions( int dokumentId, XtraFormDokumentDetails.DokumentActions dokumentActions )
		{
			if (dokumentActions != null)
			{
				if (dokumentActions.ActionPrint)
				{
					XtraFormDokumentDetails.Print(dokumentId, false);
				}
				if (dokumentActions.ActionPrintPreview)
				{
					XtraFormDokumentDetails.OpenPrintPreviewDialog(dokumentId, false);
				}
                if (dokumentActions.ActionExportPDF)
                {
                    XtraFormDokumentDetails.ExportPDF(dokumentId, false);
                }
				if (dokumentActions.ActionExportFA)
				{
					XtraFormDokumentDetails.ExportXMLKSeFFA(dokumentId);
				}
                if( dokumentActions.ActionKsiegowoscEWP )
				{
					ImportToEWP(dokumentId);
				}
                if (dokumentActions.ActionKsiegowoscKPIR)
                {
                    ImportToKPIR(dokumentId);
                }
                if (dokumentActions.ActionKsiegowoscVAT)
                {
                    ImportToRejestrVAT(dokumentId);
                }
            }
		}


		#endregion

		#region Rozrachunki

        /// <summary>
        /// Each click creates and shows a separate non-modal window, so several can be open at
        /// once.
        /// </summary>
        void barButtonItemRozrachunek2Add_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			var f = new XtraFormRozrachunekDetails();
			f.Show();
		}

        void barButtonItemRozliczenie2Add_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			var f = new XtraFormRozliczenieDetails();
            f.Show();
        }

		#endregion
        
        #region Archiwum

        void barButtonItemArchwiumList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var f = new UI.ERP.Archiwum.XtraFormArchiwumList();
			f.Show();
		}

        #endregion

        #region Informacje ogólne

        /// <summary>
        /// Passes the fixed home-page address to the shared helper.
        /// </summary>
        private void barButtonItemVisitHomepage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dorvaRel.Utils.Funct.OpenWebPage("https://www.homepage.example/");
        }

        private void barButtonItemAboutProgramCalc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Process.Start("calc.exe");
        }

        /// <summary>
        /// Checks for the WebView2 runtime first. The ref strings start empty and are filled by the
        /// check, and their contents are appended to the message when the runtime is missing.
        /// </summary>
        private void barButtonItemTrustedDeviceEdge_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string teMessage = "";
            string teDllName = "";
            if ( WebBrowserConsumerWebView2.IsWebView2Installed(ref teMessage, ref teDllName) )
            {
                XtraFormWebBrowserWebView2 f = new XtraFormWebBrowserWebView2();
                // The form is shown before its consumer is attached to the trusted-device manager.
                // Navigation starts only after the attachment, so the manager is connected when
                // the page begins loading.
                f.Show();
                TrustedDeviceManager.AttachWebBrowserConsumer(f.WebBrowserConsumer);
                f.WebBrowserConsumer.NavigateTo(TrustedDeviceManagerBase.TrustedDeviceURLEdge);
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Zainstaluj pakiet redystrybucyjny Microsoft Edge WebView2 Runtime (środowisko uruchomieniowe Microsoft Edge WebView2).\r\n" + teMessage + "\r\n" + teDllName);
            }
        }

        /// <summary>
        /// Chromium variant of the handler above, with no runtime check before the window opens.
        /// </summary>
        private void barButtonItemTrustedDeviceCEF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraFormWebBrowserCEF f = new XtraFormWebBrowserCEF();
            f.Show();
            TrustedDeviceManager.AttachWebBrowserConsumer(f.WebBrowserConsumer);
            f.WebBrowserConsumer.NavigateTo(TrustedDeviceManagerBase.TrustedDeviceURLChrome);
        }

        /// <summary>
        /// Without a selected account, only an information message is shown.
        /// </summary>
        private void barButtonItemImportFormSpreadsheet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedAccount = dorvaRelApp.AccountsManager.SelectedAccount;
            if (selectedAccount != null)
            {
                List<ITransaction.TransactionBase> xTrn = new List<ITransaction.TransactionBase>();
                // The using block disposes the dialog once its rows are read. If the user does not
                // press OK, the method returns before any importer or import window is created.
                using (var transactionImportSpreadsheetForm = new XtraFormTransactionImportSpreadsheet())
                {
                    transactionImportSpreadsheetForm.XtraUserControlTransactionImportSpreadsheet.LoadFile();
                    if (transactionImportSpreadsheetForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    xTrn = transactionImportSpreadsheetForm.XtraUserControlTransactionImportSpreadsheet.GetTransactionsData();
                }

                var importer = new dorvaRel.Imports.ImportCSVSpreadsheetBase();
                // A virtual account number is preferred. When it is null or empty, the importer
                // falls back to the account's own number. The account currency is taken from the
                // account in both cases.
                importer.AccountNumber = IAccount.AccountExt.GetVirtualAccount(selectedAccount);
                if (string.IsNullOrEmpty(importer.AccountNumber))
                {
                    importer.AccountNumber = selectedAccount.AccountNumber;
                }
                importer.AccountCurrency = selectedAccount.AccountCurrency;
                
                importer.SetDataSource(xTrn);

                // The import list is shown non-modally with this form as owner. GetTransactions is
                // called after Show, so the list fills while the user can already see the window.
                var importCSVList = new XtraFormTransactionImportFile();
                importCSVList.Init(selectedAccount, importer, false, false);
                importCSVList.Show(this);
                importCSVList.GetTransactions();
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek, do którego chcesz zaimportować operacje.");
            }
        }
        
        #endregion

        #region Wykaz Srodków Trwałych

        void barButtonItemWykazSrodkowTrwalych_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var f = new XtraFormWykazSrodkowTrwalychList();
            f.Show();
        }

        #endregion

        #region Opcje

        /// <summary>
        /// Asks for confirmation before the booking-date editor opens. No is the default button.
        /// Answering No clears the field and cancels editing, so the date cannot be changed without
        /// explicit agreement.
        /// </summary>
        private void barEditItemReNotifyBookingDate_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {
            var result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Czy na pewno chcesz zmienić daty księgowania wszystkim operacjom ręcznie przekazywanym do pluginów?\r\n\r\nUwaga: Zmiana daty w tym polu nie powoduje edycji operacji na liście z historią.", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if( result == DialogResult.No )
            {
                barEditItemReNotifyBookingDate.EditValue = null;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every toggle writes the new checked state straight into the general settings, with no
        /// extra confirmation.
        /// </summary>
        private void barCheckItemReNotifyReverseOrder_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ConfigurationManager.Instance.GeneralSettings.ReNotifyReverseOrder = barCheckItemReNotifyReverseOrder.Checked;
        }

        #endregion

        #region TaskCounter

        /// <summary>
        /// Clears all tasks through the accounts monitor; nothing on this form itself is reset.
        /// </summary>
        private void barButtonItemTaskCounterClearTasks_ItemClick( object sender, ItemClickEventArgs e )
        {
            dorvaRelApp.AccountsMonitor.ClearAllTasks();
        }

        #endregion

        /// <summary>
        /// The container's components are released only on an explicit dispose (disposing true).
        /// The base class dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
