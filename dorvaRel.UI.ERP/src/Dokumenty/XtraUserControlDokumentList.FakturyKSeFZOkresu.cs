/*
 * Fills a menu with the KSeF invoices issued between two dates, so the user can pick one as a
 * purchase invoice or copy its KSeF number. Every page of compact invoice data is gathered first.
 * Each invoice then becomes a submenu item, in issue-date order, shown in bold when no local
 * document carries its KSeF number. Any exception while fetching or building the menu stops the
 * method and is shown in a message box.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using dorvaRel.Common.Services;
using dorvaRel.ORM;
using dorvaRel.UI.ERP.Common;
using dorvaRel.Services.KSeF;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentList : MyXtraUserControl, IMenuStripActions
    {
        private async void pobierzKSeFBarSubItemsOkresAsync(BarSubItem bsiParent, DateTime dataOd, DateTime dataDo)
        {
            try
            {
            int skip = 0;
            int take = 100;

            // Invoices are fetched in pages of at most 100 until a page comes back short.
            KSeFService.InvoicesQueryResult result = await dorvaRelClient.Instance.KSeFService.GetInvoicesCompact(KSeFService.Config.NIP, dataOd, dataDo, take, skip);
            var faktury = result.Invoices.ToList();
            // A full page triggers another request: 230 invoices take pages of 100, 100 and 30,
            // while exactly 200 need a third, empty call to stop.
            while (result.Invoices.Count() == take)
            {
                skip += take;
                result = await dorvaRelClient.Instance.KSeFService.GetInvoicesCompact(KSeFService.Config.NIP, dataOd, dataDo, take, skip);
                faktury.AddRange(result.Invoices);
            }

            faktury.OrderBy(o => o.IssueDate).ToList().ForEach(invoice =>
            {
                string itemName = invoice.IssueDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)
                                  + " " + invoice.InvoiceNumber
                                  + " " + invoice.SellerName;

                int? dokumentId = dorvaRelRepository.Instance.Dokumenty.GetDokumentIdByNumerKSeF(invoice.KSeFNumber);

                BarButtonItem bbi_Nested = new BarButtonItem(barManager1, "Skopiuj numer KSeF");
                bbi_Nested.Tag = invoice.KSeFNumber;
                bbi_Nested.ItemClick += BbiKopiujKSeF_ItemClick;

                BarSubItem barSubItem = new BarSubItem(barManager1, itemName);
                if (dokumentId.HasValue == false)
                    barSubItem.ItemAppearance.Normal.Font = new System.Drawing.Font(barSubItem.ItemAppearance.Normal.Font, System.Drawing.FontStyle.Bold);

                // Both the submenu and its nested copy button keep the KSeF number in Tag, which
                // their click handlers receive.
                barSubItem.Tag = invoice.KSeFNumber;
                barSubItem.ItemClick += FakturaZakupowa_ItemClick;
                bsiParent.AddItem(barSubItem);
                barSubItem.AddItem(bbi_Nested);
            });
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
