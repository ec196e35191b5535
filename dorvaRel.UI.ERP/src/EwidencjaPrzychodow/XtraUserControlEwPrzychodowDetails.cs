/*
 * Edits one income-register entry (ZapisKsiegowyEwPrzychodowDetails) held in Item, which either
 * starts empty, is replaced by LoadData, or is built from a document by ImportFromDokument. On
 * Load the dictionaries are filled, the designer's binding source is pointed at the current Item
 * and the controls are initialised; LoadData only swaps the Item reference and does not rebind, so
 * the editors show the Item that was current when Load ran. Chooser events then fill contractor
 * data and document numbers into both editors and Item. The Validating handler copies the unbound
 * chooser selections into Item's ids, and SaveData runs ValidateData (Validate plus two duplicate
 * checks with yes/no prompts) before adding or updating through the repository.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using dorvaRel.ORM.Models.Kontrahenci;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraUserControlEwPrzychodowDetails : MyXtraUserControl
    {
        #region Private Fields

        /// <summary>
        /// Set by SetReadOnly; when true SaveData returns true without validating or writing, and
        /// InitControls leaves the contractor add button hidden.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Set by ImportFromDokument; while true SetUpDaneKontrahentaZBazy only updates the
        /// document filter and does not overwrite the contractor name, NIPs and address taken from
        /// the imported document.
        /// </summary>
        private bool _isImported = false;

        /// <summary>
        /// Filled in FillSlowniki and used as the lookup list for KontrahentNIPEU, with Kod serving
        /// as both display and value member.
        /// </summary>
        private List<ORM.Models.Ustawienia.Slownik> _slownikNIPEU;
        /// <summary>
        /// Lookup list for the operation-type editor, ordered by Pozycja; its selected row also
        /// supplies the link used to pick a default description.
        /// </summary>
        private List<ORM.Models.Ustawienia.Slownik> _listSlownikTypOperacjiGospodarczej;
        /// <summary>
        /// Default descriptions: their Wartosc values fill the description combo, and their Kod is
        /// searched when a default is chosen from the operation type.
        /// </summary>
        private List<ORM.Models.Ustawienia.Slownik> _listSlownikOpisDomyslnyEWP;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Starts with a fresh entry dated today on both dates, so the control can load and bind
        /// even if LoadData is never called.
        /// </summary>
        public XtraUserControlEwPrzychodowDetails()
        {
            InitializeComponent();

            Item = new ZapisKsiegowyEwPrzychodowDetails();
            Item.DataZapisu = Item.DataZdarzenia = DateTime.Today;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// The entry being edited; replaced by LoadData and bound to the editors once in Load.
        /// </summary>
        public ZapisKsiegowyEwPrzychodowDetails Item { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Replaces Item and pushes its contractor, address and linked document into the three
        /// embedded user controls, which are not bound through the binding source; the document
        /// chooser is also filtered by the entry's contractor id.
        /// </summary>
        public void LoadData(ZapisKsiegowyEwPrzychodowDetails zk)
        {
            Item = zk;

            this.xtraUserControlKontrahentChooser1.ShowKontahentById(zk.KontrahentId, loadUpatedData: false);
            this.xtraUserControlAdresKontrahenta.LoadData(zk.KontahentAdres);
            this.xtraUserControlDokumentChooser1.ShowDokumentById(zk.DokumentPowiazanyId);
            this.xtraUserControlDokumentChooser1.SearchByKontrahentId = zk.KontrahentId;
        }

        /// <summary>
        /// Builds a new entry from a document and loads it; the whole amount goes to a single
        /// lump-sum rate chosen by the company profile.
        /// </summary>
        public void ImportFromDokument(DokumentDetails dd)
        {
            this._isImported = true;

            decimal kwotaZk = 0.0M;
            decimal kwotaEwVat = 0.0M;

            // A null PodatnikVat setting is passed as false; the kwotaEwVat output is the amount
            // assigned to a rate below.
            dd.GetKwotaZapisuKsiegowego(ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat ?? false, out kwotaEwVat, out kwotaZk);

            decimal kwotaEw20_00 = 0.0M;
            decimal kwotaEw17_00 = 0.0M;
            decimal kwotaEw15_00 = 0.0M;
            decimal kwotaEw14_00 = 0.0M;
            decimal kwotaEw12_50 = 0.0M;
            decimal kwotaEw12_00 = 0.0M;
            decimal kwotaEw10_00 = 0.0M;
            decimal kwotaEw8_50 = 0.0M;
            decimal kwotaEw5_50 = 0.0M;
            decimal kwotaEw3_00 = 0.0M;

            // Only the rate matching StawkaRyczaltuKod receives kwotaEwVat, all others stay zero;
            // e.g. code "8_50" with kwotaEwVat 1000 gives PrzychodStawka8_50 = 1000. An empty or
            // unlisted code leaves all ten amounts at zero.
            if (!string.IsNullOrEmpty(ConfigurationManager.Instance.ProfilFirmySettings.StawkaRyczaltuKod))
            {
                switch (ConfigurationManager.Instance.ProfilFirmySettings.StawkaRyczaltuKod)
                {
                    case "20_00":
                        kwotaEw20_00 = kwotaEwVat;
                        break;
                    case "17_00":
                        kwotaEw17_00 = kwotaEwVat;
                        break;
                    case "15_00":
                        kwotaEw15_00 = kwotaEwVat;
                        break;
                    case "14_00":
                        kwotaEw14_00 = kwotaEwVat;
                        break;
                    case "12_50":
                        kwotaEw12_50 = kwotaEwVat;
                        break;
                    case "12_00":
                        kwotaEw12_00 = kwotaEwVat;
                        break;
                    case "10_00":
                        kwotaEw10_00 = kwotaEwVat;
                        break;
                    case "8_50":
                        kwotaEw8_50 = kwotaEwVat;
                        break;
                    case "5_50":
                        kwotaEw5_50 = kwotaEwVat;
                        break;
                    case "3_00":
                        kwotaEw3_00 = kwotaEwVat;
                        break;
                }
            }

            // The entry date is always today, while the event date falls back to today only when
            // the document has no DataOperacjiGospodarczej.
            ZapisKsiegowyEwPrzychodowDetails zdod = new ZapisKsiegowyEwPrzychodowDetails() { DataZapisu = DateTime.Today };
            zdod.DataZdarzenia = dd.DataOperacjiGospodarczej ?? DateTime.Today;
            zdod.KontrahentId = dd.KontrahentId;
            // For the four listed document type codes the external number is used, for any other
            // type the internal number.
            zdod.NumerDowoduKsiegowego = (dd.TypDokumentuKod == "FVZ" || dd.TypDokumentuKod == "FVZK" || dd.TypDokumentuKod == "FZ" || dd.TypDokumentuKod == "FZK") ? dd.NumerZewnetrzny : dd.NumerWewnetrzny;
            zdod.NumerKSeF = dd.NumerKSeF;
            zdod.DokumentPowiazanyId = dd.Id;
            zdod.PrzychodStawka20_00 = kwotaEw20_00;
            zdod.PrzychodStawka17_00 = kwotaEw17_00;
            zdod.PrzychodStawka15_00 = kwotaEw15_00;
            zdod.PrzychodStawka14_00 = kwotaEw14_00;
            zdod.PrzychodStawka12_50 = kwotaEw12_50;
            zdod.PrzychodStawka12_00 = kwotaEw12_00;
            zdod.PrzychodStawka10_00 = kwotaEw10_00;
            zdod.PrzychodStawka8_50 = kwotaEw8_50;
            zdod.PrzychodStawka5_50 = kwotaEw5_50;
            zdod.PrzychodStawka3_00 = kwotaEw3_00;
            zdod.RodzajOperacjiGospodarczejId = dd.RodzajOperacjiGospodarczejId;

            // zd refers to the same object as zdod, so the contractor fields below land on the
            // entry just built.
            ZapisKsiegowyEwPrzychodowDetails zd = zdod;

            zd.KontrahentNazwa = dd.KontrahentNazwa;
            zd.KontrahentNIPEU = dd.KontrahentNipEU;
            zd.KontrahentNIP = dd.KontrahentNip;
            // The address is copied into the entry's existing KontahentAdres object only when the
            // document has one; otherwise that object keeps whatever the new entry created.
            if (dd.KontrahentAdres != null)
                zd.KontahentAdres.CopyFrom(dd.KontrahentAdres);

            // LoadData runs first so Item and the choosers hold the new entry; the type-based
            // default description then sees it, and SetUpDaneKontrahentaZBazy, with _isImported
            // already true, only sets the document filter for the selected contractor.
            this.LoadData(zd);
            this.SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej();
            this.SetUpDaneKontrahentaZBazy();
        }

        /// <summary>
        /// ResetCurrentItem makes the bound editors reread Item after code has changed its
        /// properties directly.
        /// </summary>
        public void RefreshData()
        {
            this.bindingSourceZapisKsiegowyEwPrzychodowDetails.ResetCurrentItem();
        }

        /// <summary>
        /// Starts from the result of Validate, then checks for a duplicate: first whether the
        /// linked document is already in the register, and only if it is not, whether the document
        /// number repeats; at most one prompt appears, and answering No makes the result false.
        /// </summary>
        public bool ValidateData()
        {
            bool bResultValidation = this.Validate();
            bool findCondition = false;

            //sprawdzenie, czy w księdze przychodów pojawia się zduplikowany wpis dla wybranego dokumentu powiązanego
            findCondition = dorvaRelRepository.Instance.EwidencjaPrzychodow.CzyWpisanoDokumentDoEwidencjiPrzychodow(this.Item);
            if (findCondition)
            {
                if (XtraMessageBox.Show("Podany dokument jest już wpisany do ewidencji przychodów.\r\nCzy chcesz kontynuować?",
                            dorvaRelUI.MainFormAppName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    bResultValidation = false;
                }
            }
            else
            {
                //sprawdzenie, czy w księdze przychodów pojawia się zduplikowany wpis dla tego samego kontrahenta i <Numer dowodu księgowego>.
                dorvaRelRepository.Instance.EwidencjaPrzychodow.CheckUniqueNumerDowoduKsiegowego(this.Item, out findCondition);
                if (findCondition)
                {
                    if (XtraMessageBox.Show("Podany numer dokumentu księgowego już istnieje.\r\nCzy chcesz kontynuować?",
                                dorvaRelUI.MainFormAppName,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        bResultValidation = false;
                    }
                }
            }

            // Answering Yes keeps the result of Validate, so a failed Validate still returns false
            // whatever the prompts answer.
            return bResultValidation;
        }

        /// <summary>
        /// Returns true without writing when read-only; otherwise saves only after ValidateData
        /// succeeds, choosing add or update by Item.IsNew, and returns false with nothing written
        /// when validation fails.
        /// </summary>
        public bool SaveData()
        {
            if (_readOnly)
                return true;

            if (this.ValidateData())
            {
                if (this.Item.IsNew)
                {
                    dorvaRelRepository.Instance.EwidencjaPrzychodow.AddZapisKsiegowyEwPrzychodow(this.Item);
                }
                else
                {
                    dorvaRelRepository.Instance.EwidencjaPrzychodow.UpdateZapisKsiegowyEwPrzychodow(this.Item);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Stores the flag used by SaveData and InitControls, switches the layout's read-only view,
        /// and passes the same flag to the three embedded user controls.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;

            if (readOnly)
                this.layoutControlMain.OptionsView.IsReadOnly = DevExpress.Utils.DefaultBoolean.True;
            else
                this.layoutControlMain.OptionsView.IsReadOnly = DevExpress.Utils.DefaultBoolean.False;

            xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
            ((MyXtraUserControl)xtraUserControlAdresKontrahenta).SetReadOnly(readOnly);
            xtraUserControlDokumentChooser1.SetReadOnly(readOnly);
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Skipped in design mode; the dictionaries are loaded before the binding source receives
        /// Item, so the lookup editors have their lists when bound values are first shown.
        /// </summary>
        private void XtraUserControlEwPrzychodowDetails_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                this.FillSlowniki();

                this.bindingSourceZapisKsiegowyEwPrzychodowDetails.DataSource = this.Item;

                // The address control is given the current Item's address object again, so it
                // matches the Item just bound even if LoadData was never called.
                this.xtraUserControlAdresKontrahenta.LoadData(this.Item.KontahentAdres);

                this.InitControls();
            }
        }

        /// <summary>
        /// SetDefaults runs after binding, so its Lp value goes straight into the bound Item. New
        /// entries open on the profile's rate tab, existing ones on the tab of their first nonzero
        /// amount.
        /// </summary>
        private void InitControls()
        {
            this.SetConstraints();

            this.SetDefaults();

            //ustawienie aktywnej zakładki kwoty przychodu wg stawki ryczałtu
            if (this.Item.IsNew)
            {
                this.SetActiveTabForNew();
            }
            else
            {
                this.SetActiveTab();
            }

            // An empty item comes first so the description can be left blank, followed by the
            // default descriptions in Pozycja order.
            this.comboBoxOpisOperacji.Properties.Items.Add("");
            this.comboBoxOpisOperacji.Properties.Items.AddRange(this._listSlownikOpisDomyslnyEWP.Select(s => s.Wartosc).ToArray());

            // The add button appears only for an editable control, while the show button is always
            // on.
            if (!_readOnly)
                this.xtraUserControlKontrahentChooser1.AddButtonShown = true;

            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            // Chooser handlers are attached only here, so selection changes made before Load, such
            // as those in LoadData, do not reach them.
            this.xtraUserControlKontrahentChooser1.SelectedItemChanged += new EventHandler(this.xtraUserControlKontrahentChooser1_KontrahentSelected);

            this.xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            this.xtraUserControlDokumentChooser1.SelectedItemChanged += XtraUserControlDokumentChooser1_SelectedItemChanged;
        }

        /// <summary>
        /// Caps text lengths and limits both date editors to the application's configured date
        /// range.
        /// </summary>
        private void SetConstraints()
        {
            this.textEditNumerDowoduKsiegowego.Properties.MaxLength = 4000;

            this.textEditNumerKSeF.Properties.MaxLength = 36;

            this.comboBoxOpisOperacji.Properties.MaxLength = 255;
            this.memoEditUwagi.Properties.MaxLength = 255;

            this.textEditKontrahentNazwa.Properties.MaxLength = 255;
            this.textEditKontrahentNIP.Properties.MaxLength = 14;

            this.dateEditDataZapisu.Properties.MinValue = this.dateEditDataZdarzenia.Properties.MinValue = AppConfiguration.MIN_DATETIME;
            this.dateEditDataZapisu.Properties.MaxValue = this.dateEditDataZdarzenia.Properties.MaxValue = AppConfiguration.MAX_DATETIME;
        }

        private void SetDefaults()
        {
            if (this.Item.IsNew)
            {
                //pozycja w ewidencji
                this.Item.Lp = "@AUTO_R@";
            }
        }

        /// <summary>
        /// Checks rates from 20% down to 3% and selects the first nonzero amount; e.g. 20% = 0, 17%
        /// = 0, 15% = 0, 14% = 0, 12,50% = 300 and 3% = 50 selects the 12,50% tab. With all amounts
        /// zero the tab is left unchanged, which is the designer's 20% tab.
        /// </summary>
        private void SetActiveTab()
        {
            if (this.Item.PrzychodStawka20_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka20_00;
            else if (this.Item.PrzychodStawka17_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka17_00;
            else if (this.Item.PrzychodStawka15_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka15_00;
            else if (this.Item.PrzychodStawka14_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka14_00;
            else if (this.Item.PrzychodStawka12_50 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka12_50;
            else if (this.Item.PrzychodStawka12_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka12_00;
            else if (this.Item.PrzychodStawka10_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka10_00;
            else if (this.Item.PrzychodStawka8_50 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka8_50;
            else if (this.Item.PrzychodStawka5_50 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka5_50;
            else if (this.Item.PrzychodStawka3_00 != 0.0M)
                this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka3_00;
        }

        /// <summary>
        /// Uses the same rate codes as ImportFromDokument; an empty or unlisted code leaves the
        /// designer's 20% tab selected.
        /// </summary>
        private void SetActiveTabForNew()
        {
            if (!string.IsNullOrEmpty(ConfigurationManager.Instance.ProfilFirmySettings.StawkaRyczaltuKod))
            {
                switch (ConfigurationManager.Instance.ProfilFirmySettings.StawkaRyczaltuKod)
                {
                    case "20_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka20_00;
                        break;
                    case "17_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka17_00;
                        break;
                    case "15_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka15_00;
                        break;
                    case "14_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka14_00;
                        break;
                    case "12_50":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka12_50;
                        break;
                    case "12_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka12_00;
                        break;
                    case "10_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka10_00;
                        break;
                    case "8_50":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka8_50;
                        break;
                    case "5_50":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka5_50;
                        break;
                    case "3_00":
                        this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka3_00;
                        break;
                }
            }
        }

        /// <summary>
        /// Each lookup gets its list and member names here; both lookup lists go through
        /// MakeNullable with the label "(Nieokreślony)", while the description list does not, since
        /// InitControls adds its own empty item.
        /// </summary>
        private void FillSlowniki()
        {
            this._slownikNIPEU = dorvaRelRepository.Instance.Slowniki.GetSlownikNIPEU();
            SlownikHelper.MakeNullable(this._slownikNIPEU, "(Nieokreślony)");
            this.lookUpEditKontrahentNIPEU.Properties.DataSource = this._slownikNIPEU;
            this.lookUpEditKontrahentNIPEU.Properties.DisplayMember = this.lookUpEditKontrahentNIPEU.Properties.ValueMember = "Kod";

            this._listSlownikTypOperacjiGospodarczej = SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_OPERACJI_GOSPODARCZYCH"), true);
            SlownikHelper.MakeNullable(this._listSlownikTypOperacjiGospodarczej, "(Nieokreślony)");
            // Id is the value member, matching the bound RodzajOperacjiGospodarczejId property.
            this.lookUpEditTypOperacjiGospodarczej.Properties.DataSource = this._listSlownikTypOperacjiGospodarczej;
            this.lookUpEditTypOperacjiGospodarczej.Properties.DisplayMember = "Wartosc";
            this.lookUpEditTypOperacjiGospodarczej.Properties.ValueMember = "Id";

            this._listSlownikOpisDomyslnyEWP = SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OPISY_DOMYSLNE_EWP"), true);
        }

        #endregion Private Methods

        #region Events

        /// <summary>
        /// The type-based default is tried first; the document-based suggestion runs afterwards
        /// only when the setting is on, and only fills Opis if it is still empty, so a type-based
        /// description wins.
        /// </summary>
        private void lookUpEditRodzajOperacjiGospodarczej_EditValueChanged(object sender, EventArgs e)
        {
            this.SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej();

            if (ConfigurationManager.Instance.KsiegowoscSettings.PodpowiadajOpisKsiegowy)
                this.SetUpDomyslnyOpisKsiegowyByDokumentPowiazany();
        }

        /// <summary>
        /// Acts only when Item.Opis and the combo are both empty and a type is selected. It reads
        /// the selected row's link to OPISY_DOMYSLNE_EWP and takes the first default whose Kod
        /// contains that link text, writing it to both the editor and Item.
        /// </summary>
        private void SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej()
        {
            if ((String.IsNullOrEmpty(this.Item.Opis) && this.lookUpEditTypOperacjiGospodarczej.EditValue != null)
                &&
                (String.IsNullOrEmpty(this.comboBoxOpisOperacji.EditValue as string)))
            {
                //ustawienie wstępnego opisu zdarzenia (jeżeli pole puste) na wartość z tabeli Słowników
                ORM.Models.Ustawienia.Slownik rodzajOperacjiGosp = this.lookUpEditTypOperacjiGospodarczej.GetSelectedDataRow() as ORM.Models.Ustawienia.Slownik;
                if (rodzajOperacjiGosp != null)
                {
                    var powiazanie = rodzajOperacjiGosp.GetPowiazanieWSlowniku("OPISY_DOMYSLNE_EWP");
                    if (!String.IsNullOrEmpty(powiazanie))
                    {
                        var opisDomyslny = this._listSlownikOpisDomyslnyEWP.Where(w => w.Kod.Contains(powiazanie)).FirstOrDefault();
                        if (opisDomyslny != null)
                            this.comboBoxOpisOperacji.EditValue = this.Item.Opis = opisDomyslny.Wartosc;
                    }
                }
            }
        }

        /// <summary>
        /// Needs an empty Opis and a linked document; the repository's suggestion is written to
        /// both editor and Item as returned, even when empty.
        /// </summary>
        private void SetUpDomyslnyOpisKsiegowyByDokumentPowiazany()
        {
            if (String.IsNullOrEmpty(this.Item.Opis))
            {
                if (this.Item.DokumentPowiazanyId.HasValue)
                {
                    var value = dorvaRelRepository.Instance.EwidencjaPrzychodow.GetAutopodpowiedzOpisKsiegowy(this.Item.DokumentPowiazanyId.Value);
                    this.comboBoxOpisOperacji.EditValue = this.Item.Opis = value;
                }
            }
        }

        private void xtraUserControlKontrahentChooser1_KontrahentSelected(object sender, EventArgs e)
        {
            this.SetUpDaneKontrahentaZBazy();
        }

        /// <summary>
        /// With no contractor, the document filter is cleared. Otherwise the filter is set to the
        /// contractor and, unless the entry was imported, the name, NIPs and the address of type
        /// "G" are reloaded from the database into both editors and Item.
        /// </summary>
        private void SetUpDaneKontrahentaZBazy()
        {
            KontahentChooser kontrahent = xtraUserControlKontrahentChooser1.SelectedItem;

            if (kontrahent != null)
            {
                //ustawienie nowego filtru do listy dokumentów powiązanych
                this.xtraUserControlDokumentChooser1.SearchByKontrahentId = kontrahent.Id;

                if (!_isImported)
                {
                    //domyślne dane o kontrahencie z bazy
                    KontrahentDetails details = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(kontrahent.Id);
                    if (details != null)
                    {
                        this.textEditKontrahentNazwa.EditValue = this.Item.KontrahentNazwa = details.Nazwa;
                        this.lookUpEditKontrahentNIPEU.EditValue = this.Item.KontrahentNIPEU = details.NipEU;
                        this.textEditKontrahentNIP.EditValue = this.Item.KontrahentNIP = details.Nip;

                        var adres = details.Adresy.Where(w => w.TypAdresuKod == "G").FirstOrDefault();
                        if (adres != null)
                        {
                            // The address is copied into Item's existing address object, so the
                            // address control is refreshed instead of being loaded again.
                            this.Item.KontahentAdres.CopyFrom(adres);
                            this.xtraUserControlAdresKontrahenta.RefreshData();
                        }
                    }
                }
            }
            else
            {
                //wyczyszczenie filtru do listy dokumentów powiązanych
                this.xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            }
        }

        private void XtraUserControlDokumentChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            this.SetUpDaneDokumentuZBazy();
        }

        /// <summary>
        /// Only fills numbers that are still empty, so manual input is kept; the internal number is
        /// used here, whereas ImportFromDokument picks the external number for some document types.
        /// </summary>
        private void SetUpDaneDokumentuZBazy()
        {
            if (this.xtraUserControlDokumentChooser1.SelectedItem != null)
            {
                //uzupełnienie numeru dokumentu, jeżeli brak wartości
                if (String.IsNullOrEmpty(this.textEditNumerDowoduKsiegowego.EditValue as string))
                    this.textEditNumerDowoduKsiegowego.EditValue = this.Item.NumerDowoduKsiegowego = this.xtraUserControlDokumentChooser1.SelectedItem.NumerWewnetrzny;

                //uzupełnienie numeru KSeF, jeżeli brak wartości
                if (String.IsNullOrEmpty(this.textEditNumerKSeF.EditValue as string))
                    this.textEditNumerKSeF.EditValue = this.Item.NumerKSeF = this.xtraUserControlDokumentChooser1.SelectedItem.NumerKSeF;
            }
        }

        /// <summary>
        /// The choosers are not bound, so their selections are copied into Item's ids here, with
        /// null when nothing is selected.
        /// </summary>
        private void XtraUserControlEwPrzychoduDetails_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //kontrahent
            this.Item.KontrahentId = this.xtraUserControlKontrahentChooser1.SelectedItem == null ? (null as int?) : this.xtraUserControlKontrahentChooser1.SelectedItem.Id;

            //dokument powiązany
            this.Item.DokumentPowiazanyId = this.xtraUserControlDokumentChooser1.SelectedItem == null ? (null as int?) : this.xtraUserControlDokumentChooser1.SelectedItem.Id;
        }

        /// <summary>
        /// Delete clears the type in both editor and Item and marks the key handled so the editor
        /// does nothing more with it; the value change still raises EditValueChanged, where a null
        /// type adds no type-based description.
        /// </summary>
        private void lookUpEditTypOperacjiGospodarczej_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                //wyczyszczenie typu operacji gospodarczej klawiszem Delete
                this.lookUpEditTypOperacjiGospodarczej.EditValue = this.Item.RodzajOperacjiGospodarczejId = null;
                e.Handled = true;
            }
        }

        #endregion Events
    }
}
