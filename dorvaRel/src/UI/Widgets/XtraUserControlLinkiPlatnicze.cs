/*
 * Collects customer name, e-mail, document number, amount and currency from the editors and, on a
 * button click, asks a payment service provider for a payment link, which it shows in the
 * read-only link box. The provider id, sandbox flag and masking flag come from the shared
 * configuration singleton. The provider call runs on a worker task but is waited on, so the UI
 * blocks until it finishes.
 */
using System;
using System.Linq;

namespace dorvaRel.UI.Widgets
{
    /// <summary>
    /// Control linków płatniczych.
    /// </summary>
    public partial class XtraUserControlLinkiPlatnicze : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public XtraUserControlLinkiPlatnicze()
            : base()
        {
            InitializeComponent();
        }

        private void simpleButtonGenerujLink_Click(object sender, EventArgs e)
        {
            GenerujLinkPlatniczy();
        }

        /// <summary>
        /// Generuje link płatniczy.
        /// </summary>
        public void GenerujLinkPlatniczy()
        {
            var pspId = Configuration.ConfigurationManager.Instance.PSPLinksSettings.DefaultPSPId;
            var sandbox = Configuration.ConfigurationManager.Instance.PSPLinksSettings.SandboxMode;
            var maskURL = Configuration.ConfigurationManager.Instance.PSPLinksSettings.MaskURL;
            
            // An id of -1 means no provider is configured, so only a message box is shown.
            if (pspId != -1)
            {
                // The selected provider's parameters, copied as key/value tuples.
                var pspConfigParams = Configuration.ConfigurationManager.Instance.PSPLinksSettings.ConfigParams[pspId].Select(s => new Tuple<string, string>(s.Key, s.Value)).ToList();
                
                var document = new emSzmalPSPLinks.Models.DocumentEntity()
                {
                    CustomerEmail = textEditKontrahentEmail.Text ?? "",
                    CustomerFullName = textEditKontrahentNazwa.Text ?? "",
                    DocumentCurrency = textEditPlatnoscWaluta.Text ?? "PLN",
                    DocumentNumber = textEditDokumentNumer.Text ?? "",
                    DocumentValue = spinEditPlatnoscKwota.Value,
                    DocumentValuePLN = spinEditPlatnoscKwota.Value,
                    PaymentId = "",
                    PaymentLink = "",
                    PaymentLinkSet = false
                };
                
                try
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Cleared first so that a failed call leaves the box empty instead of showing
                    // the previous link.
                    textEditLinkPlatniczy.Text = "";

                    var pspService = System.Threading.Tasks.Task.Run(() => emSzmalPSPLinks.PSPService.GetPSPService(pspId).CreatePayment(document, pspConfigParams, sandbox));
                    // Blocks until the call is done, and failures surface here wrapped in an
                    // AggregateException.
                    pspService.Wait();

                    // Dodanie hyperlinka z maskowaniem jej oraz ograniczonym dostępem.
                    if (maskURL)
                        document.PaymentLink = emSzmalPSPLinks.PSPService.MaskURL(document.PaymentLink, (!sandbox) ? new DateTime?() : new DateTime?(DateTime.Today.AddDays(14)), false);

                    // The link is read back from the same document object passed to CreatePayment.
                    // If masking is on, it has already been replaced by the masked link: in
                    // sandbox mode that link's expiry is today plus 14 days, and otherwise no
                    // expiry date is passed.
                    textEditLinkPlatniczy.Text = document.PaymentLink;
                }
                catch (AggregateException aex)
                {
                    // Only the first flattened inner exception is rethrown, because the throw
                    // leaves the loop.
                    foreach (var ex in aex.Flatten().InnerExceptions)
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // The cursor is restored even when an exception is rethrown.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Brak aktywnej konfiguracji dla dostawcy płatności internetowych.", "emSzmal 3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
    }
}
