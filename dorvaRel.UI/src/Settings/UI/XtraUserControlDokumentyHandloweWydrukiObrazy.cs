/*
 * Loads a document print and image settings object into editors and writes the edits back. The
 * constructor keeps the settings instance, the Load handler copies its values into the check boxes
 * and text boxes, and ApplySettings copies the editor values back into that same instance and then
 * persists it through the configuration manager. Values typed by the user reach the settings
 * object only when ApplySettings is called.
 */
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.UI;
using dorvaRel.UI.Settings;
using System;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlDokumentyHandloweWydrukiObrazy :
        MyXtraUserControl,
        ISettingsApplyer
    {
        #region .ctor

        public XtraUserControlDokumentyHandloweWydrukiObrazy(
            DokumentyHandloweWydrukiObrazySettings dokumentyHandloweWydrukiObrazy)
        {
            // The controls must exist before anything touches them. Load fires later, after the
            // property below is set, so the handler always reads an assigned settings object.
            this.InitializeComponent();

            this.DokumentyHandloweWydrukiObrazy = dokumentyHandloweWydrukiObrazy;
        }
        #endregion .ctor

        #region Properties
        /// <summary>
        /// Only the constructor assigns this property. ApplySettings changes the object's
        /// properties in place rather than replacing the instance.
        /// </summary>
        public DokumentyHandloweWydrukiObrazySettings DokumentyHandloweWydrukiObrazy { get; private set; }

        #endregion Properties

        #region EventHandlers

        private void XtraUserControlDokumentyHandloweWydrukiObrazy_Load(object sender, EventArgs e)
        {
            // In design mode the settings are not read, so the designer can show the control
            // without a settings object.
            if (!dorvaRelUI.IsDesignMode)
            {
                this.checkEditGenerujObrazEFaktury.Checked = this.DokumentyHandloweWydrukiObrazy.GenerujObrazEFaktury;

                this.checkEditGenerujObrazDokumentu.Checked = this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentu;
                this.textEditGenerujObrazDokumentuTypyDokumentow.EditValue = this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentuTypyDokumentow;
                this.textEditGenerujObrazDokumentuSciezka.EditValue = this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentuSciezka;

                this.checkEditPokazNumerKSeF.Checked = this.DokumentyHandloweWydrukiObrazy.PokazNumerKSeF;
                this.checkEditPokazKodQRKSeF.Checked = this.DokumentyHandloweWydrukiObrazy.PokazKodQRKSeF;
                this.checkEditPokazSekcjeUwagi.Checked = this.DokumentyHandloweWydrukiObrazy.PokazSekcjeUwagi;
                this.checkEditPokazSekcjeAtrybuty.Checked = this.DokumentyHandloweWydrukiObrazy.PokazSekcjeAtrybuty;
                this.checkEditPokazSekcjePodpisy.Checked = this.DokumentyHandloweWydrukiObrazy.PokazSekcjePodpisy;
                this.checkEditPokazLinkPlatniczy.Checked = this.DokumentyHandloweWydrukiObrazy.PokazLinkPlatniczy;
                this.checkEditPokazLinkPlatniczyKodQR.Checked = this.DokumentyHandloweWydrukiObrazy.PokazLinkPlatniczyKodQR;
            }
        }
        #endregion EventHandlers

        public void ApplySettings()
        {
            this.DokumentyHandloweWydrukiObrazy.GenerujObrazEFaktury = this.checkEditGenerujObrazEFaktury.Checked;
            this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentu = this.checkEditGenerujObrazDokumentu.Checked;
            // A null edit value becomes an empty string, and every space is removed. For example,
            // " FV, FK " is stored as "FV,FK".
            this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentuTypyDokumentow = (this.textEditGenerujObrazDokumentuTypyDokumentow.EditValue as string ?? "").Replace(" ", "");
            // A null path is stored as an empty string. Unlike the type list, the path keeps its
            // spaces.
            this.DokumentyHandloweWydrukiObrazy.GenerujObrazDokumentuSciezka = this.textEditGenerujObrazDokumentuSciezka.EditValue as string ?? "";

            this.DokumentyHandloweWydrukiObrazy.PokazNumerKSeF = this.checkEditPokazNumerKSeF.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazKodQRKSeF = this.checkEditPokazKodQRKSeF.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazSekcjeUwagi = this.checkEditPokazSekcjeUwagi.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazSekcjeAtrybuty = this.checkEditPokazSekcjeAtrybuty.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazSekcjePodpisy = this.checkEditPokazSekcjePodpisy.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazLinkPlatniczy = this.checkEditPokazLinkPlatniczy.Checked;
            this.DokumentyHandloweWydrukiObrazy.PokazLinkPlatniczyKodQR = this.checkEditPokazLinkPlatniczyKodQR.Checked;

            // Saving comes after every property has been assigned, so the stored snapshot holds
            // all of the user's edits at once.
            ConfigurationManager.Instance.SaveSettings(
                DokumentyHandloweWydrukiObrazySettings.SettingsId,
                this.DokumentyHandloweWydrukiObrazy);
        }
    }
}
