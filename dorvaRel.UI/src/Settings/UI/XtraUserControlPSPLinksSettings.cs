/*
 * Edits payment-provider link settings held in the PSPLinksSettings object passed to the
 * constructor. On load it fills the provider lookup with fixed id/name pairs and shows the stored
 * default provider and two flags. Choosing a provider loads that provider's parameter list into
 * the child parameter control, and creates and stores the list when none is saved yet. The default
 * id changes only on the button click. ApplySettings copies the two check boxes into the same
 * object and saves it through ConfigurationManager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dorvaRel.Base.Classes.Collections;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.UI;
using emSzmalPSPLinks;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlPSPLinksSettings : MyXtraUserControl, dorvaRel.UI.Settings.ISettingsApplyer
    {
        #region CONSTRUCTORS

        public XtraUserControlPSPLinksSettings(PSPLinksSettings pspLinks)
        {
            this.InitializeComponent();

            this.PSPLinks = pspLinks;
        }

        private void XtraUserControlPSPLinksSettings_Load(object sender, EventArgs e)
        {
            // In design mode the lookup stays empty and PSPLinks is not read.
            if (dorvaRelUI.IsDesignMode) return;

            List<Tuple<int, string>> lstPSP = new List<Tuple<int, string>>();

            // -1 - wylacz
            lstPSP.Add(new Tuple<int, string>(-1, "(Nieaktywny)"));

            // 0 - Cashbill
            lstPSP.Add(new Tuple<int, string>(0, "CashBill (API)"));

            // 1 - TPAY - BANK - WYBRANY / BLIK / PAYPAL
            lstPSP.Add(new Tuple<int, string>(1, "TPay (API) - wybrany bank lub BLIK lub PayPal"));

            // 2 - TPAY - KARTY
            lstPSP.Add(new Tuple<int, string>(2, "TPay (API) - Karty płatnicze"));

            // 4 - DOTPAY
            lstPSP.Add(new Tuple<int, string>(4, "DotPay (API)"));

            // 5 - PRZELEWY24
            lstPSP.Add(new Tuple<int, string>(5, "Przelewy24 (API)"));

            // 6 - PAYLANE - BANK / BLIK
            lstPSP.Add(new Tuple<int, string>(6, "PayLane (API) - wybrany bank lub BLIK"));

            // 7 - PAYU
            lstPSP.Add(new Tuple<int, string>(7, "PayU (API)"));

            // 8 - ING IMOJE
            lstPSP.Add(new Tuple<int, string>(8, "ING iMoje (API)"));

            // 9 - PAY NOW
            lstPSP.Add(new Tuple<int, string>(9, "PayNow (API)"));

            // 10 - Blue Media
            lstPSP.Add(new Tuple<int, string>(10, "Blue Media (API)"));
            

            this.lookUpEditProviders.Properties.DataSource = lstPSP;
            // ValueMember Item1 makes EditValue hold the int id. The designer's single column
            // shows Item2. Id 3 is not offered.
            this.lookUpEditProviders.Properties.ValueMember = nameof(Tuple<int, string>.Item1);
            this.lookUpEditProviders.Properties.DisplayMember = nameof(Tuple<int, string>.Item2);

            // ustawienia

            if (this.PSPLinks.DefaultPSPId != -1)
            {
                // A default of -1 leaves EditValue unset, so the lookup shows its empty NullText
                // rather than "(Nieaktywny)". A real id raises EditValueChanged, which loads that
                // provider's parameters.
                this.lookUpEditProviders.EditValue = this.PSPLinks.DefaultPSPId;
            }

            this.checkEditSandboxMode.Checked = this.PSPLinks.SandboxMode;
            this.checkEditMaskURL.Checked = this.PSPLinks.MaskURL;
        }

        #endregion CONSTRUCTORS

        #region DESIGNER FIELDS

        #endregion DESIGNER FIELDS

        #region FIELDS

        /// <summary>
        /// The event handlers write the default id and parameter lists into this object directly,
        /// before ApplySettings runs.
        /// </summary>
        public PSPLinksSettings PSPLinks { get; private set; }

        #endregion FIELDS

        #region PROPERTIES

        #endregion PROPERTIES

        #region METHODS

        #region ISettingsAplicator

        /// <summary>
        /// The lookup is not read here, because the default id and ConfigParams were already stored
        /// by the handlers.
        /// </summary>
        public void ApplySettings()
        {
            // Konfiguracja
            this.PSPLinks.SandboxMode = this.checkEditSandboxMode.Checked;
            this.PSPLinks.MaskURL = this.checkEditMaskURL.Checked;

            // Zapisz
            ConfigurationManager.Instance.SaveSettings(
                PSPLinksSettings.SettingsId, PSPLinks);
        }

        #endregion ISettingsAplicator

        #endregion METHODS

        #region CONTROLS EVENTS

        private void lookUpEditProviders_EditValueChanged(object sender, EventArgs e)
        {
            // This is null when nothing is selected, and both null and -1 clear the parameter
            // view.
            var pspId = lookUpEditProviders.EditValue as int?;

            if (pspId != null && pspId != -1)
            {
                int intPspId = (int)lookUpEditProviders.EditValue;

                // Pobierz parametry konfiguracji
                List<SerializableKeyValuePair> pairs =
                    PSPService.GetConfigParams(intPspId);

                // Czy istnieje już zapisana konfiguracja tego dostawcy?
                if (this.PSPLinks.ConfigParams.ContainsKey(intPspId))
                {
                    // A saved list takes precedence over fresh defaults. For example, selecting 5
                    // for the first time stores GetConfigParams(5) under key 5. Switching to 7 and
                    // back to 5 then reloads that stored list.
                    pairs = this.PSPLinks.ConfigParams[intPspId];
                }
                else
                {
                    this.PSPLinks.ConfigParams.Add(intPspId, pairs);
                }

                // Załaduj parametry di body
                this.xtraUserControlPSPConfigParams1.LoadData(pairs);
            }
            else
            {
                // Wyczyść parametry body
                this.xtraUserControlPSPConfigParams1.ClearData();
            }

        }
        private void simpleButtonSetDefaultPSP_Click(object sender, EventArgs e)
        {
            // No selection maps to -1, the same as choosing "(Nieaktywny)".
            this.PSPLinks.DefaultPSPId = lookUpEditProviders.EditValue as int? ?? -1;
        }
        #endregion CONTROLS EVENTS
    }
}
