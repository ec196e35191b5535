/*
 * Fills in and configures the document-details editor for one trade document (`DokumentDetails`):
 * it applies defaults to new documents, sets field limits, shows or hides layout items, and
 * enables or disables form actions based on the document type code, its warehouse and KSeF state
 * and the company profile settings. It also saves the item through the repository and, when asked,
 * rebuilds its e-invoice XML image. `LoadData` sets `Item` before anything else runs, because
 * every other method reads it. `SetReadOnly` stores `_readOnlyMode`, which is later read by
 * `SetGUIBasedOnTypDokumentu` and `SaveData`. The four `SetGUI*` steps in `InitControls` write to
 * the same shared action switches, so whichever step runs later decides the final state.
 */
namespace dorvaRel.UI.ERP.Dokumenty
{
    using dorvaRel.Base.Classes;
    using dorvaRel.Configuration;
    using dorvaRel.ORM;
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ustawienia;
    using dorvaRel.Services.KSeF;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
    {
        #region Inicjalizacja kontrolek GUI

        /// <summary>
        /// The order matters: `SetGUIBasedOnTypDokumentu` can enable the `&lt;KSIEGOWOSC_KPIR&gt;`
        /// and `&lt;KSIEGOWOSC_EWP&gt;` actions, and `SetGUIBasedOnProfilFirmy` runs after it so
        /// the company profile can switch them off again. If the two calls were swapped, a profile
        /// that turns KPIR off would be overridden.
        /// </summary>
        private void InitControls()
        {
            SetGUIConstraints();
            SetGUIBasedOnDokumentState();
            SetGUIBasedOnTypDokumentu();
            SetGUIBasedOnProfilFirmy();
        }

        #endregion

        #region Ustawienie wartości domyślnych

        /// <summary>
        /// Runs only for documents not yet stored. Each default is written both to the `Item`
        /// property and to its editor in one chained assignment, so the screen matches the item
        /// without a binding refresh.
        /// </summary>
        private void SetDefaultsForNew()
        {
            if (this.Item.IsNew)
            {
                //
                // Ustawiamy wspólną datę dla daty wystawienia i daty operacji gospodarczej
                //
                var dtToday = System.DateTime.Today;
                // The issue date is set for every new document, corrections included. The
                // operation date below is set only for the non-correction types.
                dateEditDataWystawieniaDokumentu.EditValue = this.Item.DataWystawieniaDokumentu = dtToday;
                // The four correction codes skip the whole block, including the accounting and
                // payment defaults. They receive only an empty correction reason, in the else
                // branch.
                if (this.Item.TypDokumentuKod != "FVSK" && this.Item.TypDokumentuKod != "FVZK" &&
                    this.Item.TypDokumentuKod != "FSK" && this.Item.TypDokumentuKod != "FZK")
                {
                    // The `DokumentPowiazanyId == null` check below limits the accounting, place
                    // and issuer defaults to stand-alone documents. A document created from
                    // another one keeps the values it was given.
                    dateEditDataOperacjiGospodarczej.EditValue = this.Item.DataOperacjiGospodarczej = dtToday;
                    //
                    // Ustawiamy domyślne wartości dla danych księgowych
                    //
                    if (this.Item.DokumentPowiazanyId == null) // tylko dla dokumentów nowych, a nie korekt, rozchodów etc.
                    {
                        // Cash method, invoice marking, VAT exemption, legal note and margin
                        // procedure are defaulted only for sales and pro forma codes. A null
                        // setting leaves the item's current value in place.
                        if (this.Item.TypDokumentuKod == "FS" || this.Item.TypDokumentuKod == "FVS" ||
                            this.Item.TypDokumentuKod == "PVS" || this.Item.TypDokumentuKod == "PRO" ||
                            this.Item.TypDokumentuKod == "PROV")
                        {
                            //
                            // Metoda kasowa:
                            //
                            if (ConfigurationManager.Instance.ProfilFirmySettings.MetodaKasowa != null)
                            {
                                // `MetodaKasowa` is nullable in the profile, so an unset profile
                                // option does not force false.
                                checkEditMetodaKasowa.EditValue = this.Item.MetodaKasowa =
                                    ConfigurationManager.Instance.ProfilFirmySettings.MetodaKasowa.Value;
                            }
                            //
                            // Oznaczenie faktury:
                            //
                            lookUpEditOznaczenieFaktury.EditValue = this.Item.OznaczenieFakturyId = this._slownikOznaczeniaFaktury.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.OznaczenieKodSprzedaz)
                                    .Select(s => s.Id)
                                    .SingleOrDefault();
                            //
                            // Zwolnienie od VAT/Stawka oznaczona jako ZW:
                            //
                            if (ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat != null)
                            {
                                // The first guess comes from the VAT-payer flag, inverted: a VAT
                                // payer (true) gets `ZwolnienieVAT` = false. The explicit
                                // `ZwolnienieZVAT` default below is applied second, so when it is
                                // set it always wins. For example, payer = true with
                                // `ZwolnienieZVAT` = true ends as exempt.
                                checkEditZwolnienieVAT.EditValue = this.Item.ZwolnienieVAT =
                                    !(ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat.Value);
                            }
                            //
                            if (ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.ZwolnienieZVAT != null)
                            {
                                checkEditZwolnienieVAT.EditValue = this.Item.ZwolnienieVAT =
                                    ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.ZwolnienieZVAT.Value;
                            }
                            //
                            // Adnotacja Prawna:
                            //
                            if ((string.IsNullOrEmpty(ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.AdnotacjaPrawnaSprzedaz) == false))
                            {
                                // Applied only when the configured sales note is non-empty, so an
                                // empty setting leaves the field untouched.
                                comboEditAdnotacjaPrawna.EditValue = this.Item.AdnotacjaPrawna =
                                    (ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.AdnotacjaPrawnaSprzedaz ?? "");
                            }
                            //
                            // Procedura marży:
                            //
                            if (string.IsNullOrEmpty(ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.ProceduraMarzy) == false)
                            {
                                // This stores the dictionary `Kod`, not an Id. A configured code
                                // missing from `_slownikProceduraMarzy` yields null.
                                lookUpEditProceduraMarzy.EditValue = this.Item.ProceduraMarzy =
                                    this._slownikProceduraMarzy.Where(w=> w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.ProceduraMarzy).Select(s => s.Kod).SingleOrDefault();
                            }
                        }
                        //
                        // Miejsce wystawienia dokumentu:
                        //
                        textEditMiejsceWystawieniaDokumentu.EditValue = this.Item.MiejsceWystawieniaDokumentu =
                            dorvaRelRepository.Instance.Dokumenty.GetDokumentLastMiejsceWystawieniaDokumentu(this.Item.TypDokumentuId);
                        //
                        // Wystawił:
                        //
                        textEditWystawil.EditValue = this.Item.Wystawil =
                            dorvaRelRepository.Instance.Dokumenty.GetDokumentLastDokumentWystawil(this.Item.TypDokumentuId);
                        //
                        // Forma Płatności i Termin Płatnosci:
                        //
                        if (this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "FS" ||
                            this.Item.TypDokumentuKod == "PVS")
                        {
                            // Sales codes get the sales payment form and a due date. Pro forma
                            // codes are not in this list, so they get neither.
                            lookUpEditFormaPlatnosci.EditValue = this.Item.FormaPlatnosciId = _slownikFormaPlatnosci.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.FormaPlatnosciKodSprzedaz)
                                    .Select(s => s.Id)
                                    .SingleOrDefault();
                            // The due date is today plus the configured number of days. For
                            // example, 14 days issued on the 3rd gives the 17th. A null setting
                            // leaves the due date empty.
                            var iTPD = ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.TerminPlatnosciDniSprzedaz;
                            if (iTPD != null)
                            {
                                dateEditTerminPlatnosci.EditValue = this.Item.TerminPlatnosci =
                                    System.DateTime.Today.AddDays(iTPD.Value);
                            }
                        }
                        else if (this.Item.TypDokumentuKod == "FVZ" || this.Item.TypDokumentuKod == "FZ")
                        {
                            // Purchase invoices get only the purchase payment form. No due date is
                            // derived for them.
                            lookUpEditFormaPlatnosci.EditValue = this.Item.FormaPlatnosciId = _slownikFormaPlatnosci.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.FormaPlatnosciKodZakup)
                                    .Select(s => s.Id)
                                    .SingleOrDefault();
                        }
                    }
                }
                else
                {
                    //
                    // Ustawiamy domyślną wartość dla przyczyny korekty:
                    //
                    textEditPrzyczynaKorekty.EditValue = this.Item.PrzyczynaKorekty = "";
                }
                //
                // Ustawiamy domyślnie możliwość podawania biernie jako NIP:
                //
                this.Item.KontrahentNipTyp = "N";
                {
                    // The flag is set on the item first, then the N check button mirrors it. The
                    // other NIP-type buttons are not touched here.
                    checkButtonKontrahentNipTypN.Checked = this.Item.KontrahentNipTyp == "N";
                }
                //
                // Dokumenty typu PRO^ są tworzone jako nierzetelne VAT oraz nie podlega księgowaniu:
                //
                if (this.Item.TypDokumentuKod == "PRO" || this.Item.TypDokumentuKod == "PROV")
                {
                    // The assignment expression yields the nullable value just written, so
                    // `.Value` is always true here. Both the item flags and the check boxes end up
                    // set.
                    checkEditNiePodlegaKsiegowaniu.Checked = (this.Item.NiePodlegaKsiegowaniu = true).Value;
                    checkEditNieOdliczajVAT.Checked = (this.Item.NieOdliczajVAT = true).Value;
                }
            }
        }

        #endregion

        #region SetGUIBasedOnTypDokumentu

        /// <summary>
        /// Called from `InitControls` after the state step. It sets generic subject labels, KSeF
        /// tab visibility, the `&lt;EXPORT_FA&gt;` and accounting actions, and the number,
        /// correction and margin item visibility, all keyed on `TypDokumentuKod`.
        /// </summary>
        private void SetGUIBasedOnTypDokumentu()
        {
            //------------------------------------------------------------------
            // Ustawienia GUI w zależności od typu dokumentu
            //------------------------------------------------------------------

            //******************************************************************
            //** Label kontrolki kontahenta (nadawcy/odbiorcy/nabywcy/sprzedawcy)
            layoutControlItemKontrahentRola.Text = "Rola podmiotu";
            // The label is written to both the layout item and the contractor chooser, so both
            // show the same neutral wording whatever the document direction.
            layoutControlItemKontrahent.Text = xtraUserControlKontrahentChooser1.ItemLabel = "Podmiot";
            toggleSwitchKontrahentTyp.Properties.OnText = "Typ podmiotu: osoba fiz.";
            toggleSwitchKontrahentTyp.Properties.OffText = "Typ podmiotu: firma";
            //******************************************************************
            //** Label nazwy kontrahenta
            simpleLabelItemKontrahentNazwa.Text = "Nazwa podmiotu";
            layoutControlItemKontrahentNazwa.Text = "Nazwa podmiotu";
            layoutControlItemKontrahentAdres.Text = "Adres podmiotu";
            //******************************************************************
            //** Label identyfikatora podatkowego
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.Text = "NIP (UE) / Inny identyfiktor";
            layoutControlItemKontrahentNIP.Text = "NIP / Inny identyfiktor";
            layoutControlItemKontrahentNIPEU.Text = "NIP (VAT UE)";

            // Domyślnie wyłączamy obsługę akcji "EXPORT_FA"
            this.MyXtraForm.DisableEnableActions("<EXPORT_FA>", false);

            // Export starts disabled. It is re-enabled only when KSeF support is on and the type
            // is a sales invoice or its correction. Purchase invoices show the KSeF tab but never
            // get export.
            if (ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
            {
                if (this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "FVSK")
                {
                    this.layoutControlGroupTabKSeF.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.MyXtraForm.DisableEnableActions("<EXPORT_FA>", true);
                }
                else if (this.Item.TypDokumentuKod == "FVZ" || this.Item.TypDokumentuKod == "FVZK")
                {
                    this.layoutControlGroupTabKSeF.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }

            // The contractor role is assigned only on new documents: "N" for sales documents and
            // "S" for all others. Stored documents keep their saved role.
            if (this.Item.IsNew)
            {
                //******************************************************************
                //** Podmiot
                if (this.Item.IsDokumentSprzedazy())
                {
                    this.Item.KontrahentRola = "N";
                }
                else
                {
                    this.Item.KontrahentRola = "S";
                }
            }
            //
            // Akcje:
            //
            if (this.Item.IsNew &&
                !(this.Item.TypDokumentuKod == "FVSK" || this.Item.TypDokumentuKod == "FVZK" ||
                this.Item.TypDokumentuKod == "FSK" || this.Item.TypDokumentuKod == "FZK"))
            {
                if (this.Item.TypDokumentuKod != "PROV" && this.Item.TypDokumentuKod != "PRO")
                {
                    this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_KPIR>", true);
                    this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_VAT>", true);
                    // Purchase codes get KPIR and VAT but not EWP. For example, a new FZ enables
                    // `<KSIEGOWOSC_KPIR>` and `<KSIEGOWOSC_VAT>` and disables `<KSIEGOWOSC_EWP>`.
                    if (this.Item.TypDokumentuKod != "FVZ" && this.Item.TypDokumentuKod != "FVZK" &&
                        this.Item.TypDokumentuKod != "FZ" && this.Item.TypDokumentuKod != "FZK")
                    {
                        this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_EWP>", true);
                    }
                    else
                    {
                        this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_EWP>", false);
                    }
                }
                else
                {
                    this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_KPIR>", false);
                    this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_EWP>", false);
                    this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_VAT>", false);
                }
            }
            else
            {
                this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_KPIR>", false);
                this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_EWP>", false);
                this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_VAT>", false);
            }
            // The external number field is shown for purchase types and hidden for sales and pro
            // forma types. NW leaves it as it was. Correction types of either direction also show
            // the correction reason and the corrected document's number.
            if (this.Item.TypDokumentuKod == "FVZ" || this.Item.TypDokumentuKod == "FVZK" ||
                this.Item.TypDokumentuKod == "FZ" || this.Item.TypDokumentuKod == "FZK")
            {
                this.layoutControlItemNumerZewnetrzny.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                if (this.Item.TypDokumentuKod == "FVZK" || this.Item.TypDokumentuKod == "FZK")
                {
                    this.layoutControlItemPrzyczynaKorekty.Visibility =
                        DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.layoutControlItemDokumentKorygowanyNumer.Visibility =
                        DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
            else if (this.Item.TypDokumentuKod == "NW")
            {
            }
            else if (this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "FVSK" ||
                     this.Item.TypDokumentuKod == "FS" ||
                     this.Item.TypDokumentuKod == "FSK" || this.Item.TypDokumentuKod == "PVS" ||
                     this.Item.TypDokumentuKod == "PROV" || this.Item.TypDokumentuKod == "PRO")
            {
                this.layoutControlItemNumerZewnetrzny.Visibility =
                    DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                if (this.Item.TypDokumentuKod == "FVSK" || this.Item.TypDokumentuKod == "FSK")
                {
                    this.layoutControlItemPrzyczynaKorekty.Visibility =
                        DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.layoutControlItemDokumentKorygowanyNumer.Visibility =
                        DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
            // The margin procedure field is hidden for NW and PVS. For other types it keeps its
            // designer visibility.
            if (this.Item.TypDokumentuKod == "NW" || this.Item.TypDokumentuKod == "PVS")
            {
                this.layoutControlItemProceduraMarzy.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            //
            // Rola kontrahenta skojarzona ze sposobem ewidencji zakupu
            //
            if (this.Item.TypDokumentuKod == "NW")
            {
                lookUpEditKontrahentaRola.ReadOnly = _readOnlyMode;
            }
            else
            {
                lookUpEditKontrahentaRola.Properties.ReadOnly = true;
            }
        }

        #endregion

        #region SetGUIBasedOnDokumentState

        /// <summary>
        /// Runs first in `InitControls`. It locks the item lists and fields that must not change
        /// once the document has had side effects.
        /// </summary>
        private void SetGUIBasedOnDokumentState()
        {
            //------------------------------------------------------------------
            // Ustawienia GUI w zależności od tego czy to nowy dokument, czy też edytowany dokument
            //------------------------------------------------------------------
            if (this.Item.SkutekMagazynowy)
            {
                // A document that has already affected stock gets a read-only positions list and
                // disabled `<MAG>` actions, so stock-bearing lines cannot be edited through this
                // screen.
                this.xtraUserControlDokumentPozycjaList1.SetReadOnly(true);
                this.MyXtraForm.DisableEnableActions("<MAG>", false);
            }
            //
            // Akcje izolowane dla stanów:
            //
            switch (this.Item.StatusKSeF ?? "")
            {
                // Status "P" locks only the session reference. Status "1" also locks the KSeF
                // number. A field is locked only once it holds a value, so an empty one stays
                // editable.
                case "P":
                    if ((string.IsNullOrEmpty(this.Item.NumerRefSesjiKSeF) == false))
                    {
                        textEditNumerRefSesjiKSeF.Properties.ReadOnly = true;
                    }
                    break;
                case "1":
                    if ((string.IsNullOrEmpty(this.Item.NumerRefSesjiKSeF) == false))
                    {
                        textEditNumerRefSesjiKSeF.Properties.ReadOnly = true;
                    }

                    if ((string.IsNullOrEmpty(this.Item.NumerKSeF) == false))
                    {
                        textEditNumerKSeF.Properties.ReadOnly = true;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region SetGUIBasedOnProfilFirmy

        /// <summary>
        /// Only an explicit false in the profile disables an action. A null setting leaves whatever
        /// `SetGUIBasedOnTypDokumentu` decided.
        /// </summary>
        private void SetGUIBasedOnProfilFirmy()
        {
            //---------------------------------------------------------------------------------
            // Ustawienia GUI w zależności od parametrów "Księgowość"
            //---------------------------------------------------------------------------------
            //
            // prowadzenie KPIR (ustawienia GUI oraz domyślne)
            // 
            if (ConfigurationManager.Instance.ProfilFirmySettings.PKPIR != null &&
                ConfigurationManager.Instance.ProfilFirmySettings.PKPIR == false)
            {
                // With KPIR off, the per-line posting option is hidden along with the action.
                this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_KPIR>", false);
                this.layoutControlItemKsiegujNaPozycji.Visibility =
                    DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            if (ConfigurationManager.Instance.ProfilFirmySettings.EwidencjaPrzychodow != null &&
                ConfigurationManager.Instance.ProfilFirmySettings.EwidencjaPrzychodow == false)
            {
                this.MyXtraForm.DisableEnableActions("<KSIEGOWOSC_EWP>", false);
            }
        }

        #endregion

        #region SetDokumentNumerWewnetrznyFormat

        private void SetDokumentNumerWewnetrznyFormat()
        {
            // The repository fills the prefix, suffix and number parts on `Item`. The three lines
            // after it copy those parts into their editors so the screen shows what the repository
            // set.
            dorvaRelRepository.Instance.Dokumenty.GetSetDokumentNumerWewnetrznyFormat(this.Item);
            textEditNumerWewnetrznyPrefix.EditValue = this.Item.NumerWewnetrznyPrefix;
            textEditNumerWewnetrznySuffix.EditValue = this.Item.NumerWewnetrznySuffix;
            textEditNumerWewnetrznyNumer.EditValue = this.Item.NumerWewnetrznyNumer;
        }

        #endregion

        #region SetGUIConstraints

        /// <summary>
        /// Sets fixed text-length limits per editor. It also bounds every date editor by the
        /// application-wide `MIN_DATETIME` and `MAX_DATETIME`, so no date outside that range can be
        /// picked.
        /// </summary>
        private void SetGUIConstraints()
        {
            //---------------------------------------------------------------------------------
            // Ustawienia GUI z ograniczeniami maksymalnymi wartości, itp.
            //---------------------------------------------------------------------------------
            textEditNumerWewnetrznyNumer.Properties.MaxLength = 9;
            textEditNumerWewnetrznyPrefix.Properties.MaxLength = 27;
            textEditNumerWewnetrznySuffix.Properties.MaxLength = 27;
            textEditNumerZewnetrzny.Properties.MaxLength = 64;
            textEditNumerKSeF.Properties.MaxLength = 36;
            textEditDokumentKorygowanyNumer.Properties.MaxLength = 64;
            textEditMiejsceWystawieniaDokumentu.Properties.MaxLength = 250;
            textEditKontrahentNazwa.Properties.MaxLength = 250;
            textEditKontrahentIdentyfikatorPodatkowy.Properties.MaxLength = 50;
            memoEditUwagi.Properties.MaxLength = 4000;
            textEditOdebral.Properties.MaxLength = 128;
            textEditWystawil.Properties.MaxLength = 128;
            dateEditDataOperacjiGospodarczej.Properties.MinValue = dateEditDataWystawieniaDokumentu.Properties.MinValue = dorvaRel.Configuration.AppConfiguration.MIN_DATETIME;
            dateEditDataOperacjiGospodarczej.Properties.MaxValue = dateEditDataWystawieniaDokumentu.Properties.MaxValue = dorvaRel.Configuration.AppConfiguration.MAX_DATETIME;
            dateEditTerminPlatnosci.Properties.MinValue = dateEditTerminPlatnosci.Properties.MinValue = dorvaRel.Configuration.AppConfiguration.MIN_DATETIME;
            dateEditTerminPlatnosci.Properties.MaxValue = dateEditTerminPlatnosci.Properties.MaxValue = dorvaRel.Configuration.AppConfiguration.MAX_DATETIME;
            dateEditDataZaplaty.Properties.MinValue = dateEditDataZaplaty.Properties.MinValue = dorvaRel.Configuration.AppConfiguration.MIN_DATETIME;
            dateEditDataZaplaty.Properties.MaxValue = dateEditDataZaplaty.Properties.MaxValue = dorvaRel.Configuration.AppConfiguration.MAX_DATETIME;
        }

        #endregion

        #region Tryb wyłącznie do odczytu

        /// <summary>
        /// Besides the layout-wide read-only switch, the NIP-type check buttons are disabled
        /// explicitly and the mode is passed to each child control. The stored `_readOnlyMode` also
        /// makes `SaveData` return success without writing.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnlyMode = readOnly;
            // Leaving read-only mode sets the layout option back to `Default`, not `False`.
            this.layoutControlMain.OptionsView.IsReadOnly = (readOnly == true ?
                DevExpress.Utils.DefaultBoolean.True :
                DevExpress.Utils.DefaultBoolean.Default);
            checkButtonKontrahentNipTypN.Enabled = !readOnly;
            checkButtonKontrahentNipTypR.Enabled = !readOnly;
            checkButtonKontrahentNipTypP.Enabled = !readOnly;
            checkButtonKontrahentNipTypI.Enabled = !readOnly;
            //
            // Przekazuje informacje o trybie kontrolkom specjalnym
            //
            this.xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
            this.xtraUserControlDokumentPozycjaList1.SetReadOnly(readOnly);
            this.xtraUserControlKontrahentAdres.SetReadOnly(readOnly);
            this.xtraUserControlAtrybutyEncjiList1.SetReadOnly(readOnly);
        }

        #endregion

        #region RefreshData

        public void RefreshData()
        {
            // `ResetCurrentItem` makes controls bound to `bindingSourceDokumentDetails` re-read
            // the current item, which picks up values changed directly on `Item`.
            this.bindingSourceDokumentDetails.ResetCurrentItem();
        }

        #endregion

        #region Obsługa danych powiązanych z GUI

        /// <summary>
        /// The document being edited. Almost every method here dereferences it without a null
        /// check, so it must be set through `LoadData` first.
        /// </summary>
        public DokumentDetails Item { get; set; }

        /// <summary>
        /// The address adjustment runs before the attributes are passed on, and only for unsaved
        /// documents. Already stored documents keep their address identity.
        /// </summary>
        public void LoadData(DokumentDetails d)
        {
            this.Item = d;
            //
            // Specjalna korekta danych powiązanych z Dokumentem powiązanym
            //
            if (this.Item.IsNew)
            {
                this.MarkKontrahentAdresAsNewForDerivedDokument();
            }
            //
            // Przekazanie danych do kontrolek podrzędnych
            //
            xtraUserControlAtrybutyEncjiList1.LoadData(d.Atrybuty);
        }

        /// <summary>
        /// The condition matches all four correction codes, plus FS or FVS documents that have a
        /// `DokumentPowiazanyId`. A stand-alone FS does not match.
        /// </summary>
        private void MarkKontrahentAdresAsNewForDerivedDokument()
        {
            if (this.Item.TypDokumentuKod == "FVSK" || this.Item.TypDokumentuKod == "FVZK" ||
                this.Item.TypDokumentuKod == "FSK" || this.Item.TypDokumentuKod == "FZK" ||
                (this.Item.DokumentPowiazanyId != null &&
                 (this.Item.TypDokumentuKod == "FS" || this.Item.TypDokumentuKod == "FVS")))
            {
                // JEŻELI skorygowany lub powiązany dokument to FAKTURA KORYGUJĄCA dla faktury WYSTAWIONEJ.
                // To każde takie podpięcie musi nowy identyfikator adresu uzyskać
                this.Item.KontrahentAdres.SetNew();
            }
        }

        /// <summary>
        /// Returns true both after a successful save and in read-only mode, where nothing is
        /// written. It returns false only when `ValidateData` fails, in which case nothing is
        /// stored.
        /// </summary>
        public bool SaveData(bool wywolajSkutekMagazynowy = false, bool zapiszJakoFA = false)
        {
            if (_readOnlyMode)
                return true;
            if (ValidateData())
            {
                if (this.Item.IsNew)
                {
                    // The settlement and cash operation are created only after `AddDokument` has
                    // stored the new document, and each only when its own setting is on.
                    dorvaRelRepository.Instance.Dokumenty.AddDokument(this.Item);
                    if (ConfigurationManager.Instance.RozrachunkiSettings.TworzRozrachunkiDlaDokumentowHandlowych)
                    {
                        this.UtworzRozrachunekNoShow();
                    }
                    if (ConfigurationManager.Instance.OperacjeKasoweSettings.TworzOperacjeKasoweDlaDokumentowHandlowych)
                    {
                        this.UtworzOperacjeKasowaNoShow();
                    }
                }
                else
                {
                    // Only a stored document whose XML image was generated here, not imported,
                    // triggers the question. Imported images are never regenerated on save.
                    if (string.IsNullOrEmpty(this.Item.ObrazXMLKSeF) == false && 
                        this.Item.ImportKSeF == false)
                    {
                        // The default button is No, so pressing Enter keeps the existing image.
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("UWAGA: Obraz e-Faktury dla dokumentu '" +
                            this.Item.NumerWewnetrzny + "' już istnieje.\r\n\r\n" +
                            "Czy chcesz wygenerować nowy obraz e-Faktury i nadpisać nim aktualnie zapisany w bazie danych?\r\n\r\n" +
                            "OSTRZEŻENIE: Wszystkie informacje dotyczące KSeF i dotychczasowej e-Faktury zostaną wyczyszczone.",
                            dorvaRelUI.MainFormAppName, System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            // If generation throws, the exception leaves `SaveData` before
                            // `UpdateDokument`, so nothing is stored. When it succeeds, the hash
                            // is recomputed from the new XML and all KSeF tracking is reset to
                            // status "0" with empty numbers and environment.
                            var xml_obraz = CreateObrazXMLKSeFFA(this.Item);
                            this.Item.ObrazXMLKSeF = xml_obraz;
                            this.Item.HashObrazuXMLKSeF = KSeFService.WyliczHashObrazuXML(xml_obraz);
                            this.Item.StatusKSeF = "0";
                            this.Item.NumerKSeF = "";
                            this.Item.NumerRefSesjiKSeF = "";
                            this.Item.NumerRefDokKSeF = "";
                            this.Item.SrodowiskoKSeF = "";
                        }
                    }
                    // Runs whether or not the image was regenerated. If the user declined, the old
                    // image is stored as is.
                    dorvaRelRepository.Instance.Dokumenty.UpdateDokument(this.Item);
                }
                // The warehouse effect is applied only when the caller asks for it and the
                // document has not had it yet, so a repeated save does not apply it twice.
                if ((this.Item.SkutekMagazynowy == false && wywolajSkutekMagazynowy == true))
                {
                    dorvaRelRepository.Instance.Magazyn.WywolajWycofajSkutekMagazynowy(this.Item, false);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the e-invoice XML from the document's object graph using the schema name held by
        /// `KSeFService.Instance`. For "FA (3)" it loads `XSD/FA (3).xsd` for validation and
        /// `KSeF/FA (3).xslt` for the transform, both under the app XSLT path.
        /// </summary>
        public static string CreateObrazXMLKSeFFA(DokumentDetails dd)
        {
            string faSchema = KSeFService.Instance.FASchema;
            //
            string xml_obraz = "";
            System.Xml.Schema.XmlSchemaSet xSchemaSet = new System.Xml.Schema.XmlSchemaSet();
            // Each schema version gets its own target namespace for the XSD. A schema name other
            // than the two listed adds no XSD to the set.
            if (faSchema == "FA (2)")
            {
                //! NOTE: Namespace FA(2) i FA(3) różni się, także muszę zwalidować schematem w przypadku zmiany wersji schematu
                xSchemaSet.Add("http://crd.gov.pl/wzor/2023/06/29/12648/",
                    System.IO.Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", faSchema + ".xsd"));
            }
            if (faSchema == "FA (3)")
            {
                xSchemaSet.Add("http://crd.gov.pl/wzor/2025/06/25/13775/",
                    System.IO.Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", faSchema + ".xsd"));
            }
            //! **************************************************************
            //! Tworzenie obrazu XML dla bieżąco wywołanej wersji schematu...
            XMLExporter e = new XMLExporter();
            // The object is exported under a root named "Dokument", with an XML declaration kept
            // in the output.
            e.DocumentElement = "Dokument";
            e.OmitXmlDeclaration = false;
            e.TransformingXslt = System.IO.Path.Combine(
                AppConfiguration.Instance.GetAppXsltPath, 
                "KSeF", 
                faSchema + ".xslt");
            e.ValidationSchemaSet = xSchemaSet;
            //
            e.ExportToXml(dd.GetType(), dd);
            // The result is both XSLT-transformed and schema-validated. A false return turns into
            // an exception that carries the document number and the collected validation messages,
            // so no unvalidated image is returned.
            if (e.SaveToString(out xml_obraz, withXSLTTransformation: true, withSchemaValidation: true) == false)
            {
                throw new Exception("Generowanie obrazu e-Faktury dla dokumentu '" + dd.NumerWewnetrzny + "' zakończone błędem.\r\nBłędy walidacji:\r\n" + e.GetValidationMessages());
            }
            return xml_obraz;
        }

        #endregion
    }
}
