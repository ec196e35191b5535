/*
 * Edits one VAT register entry held in Item, which is a RejestrVATDetails with its list of VAT
 * rows, by binding the designer's editors to Item and the row grid to Item.Pozycje. The
 * constructor starts Item as a new sales entry. LoadData can replace it, and ImportFromDokument
 * can build one from an accounting document and then call LoadData. On Load the dictionaries are
 * read, the binding sources are pointed at the Item current at that moment, the GTU and procedure
 * checked combos are prepared, and InitControls applies defaults and hooks the contractor and
 * document choosers. Those choosers, the register type radio group and the correction checkbox
 * copy data into Item or enable and disable editors. SaveData runs ValidateData, which covers
 * duplicate checks, the register type and the VAT rate of each row, and then adds or updates the
 * entry through the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.RejestrVAT;
using DevExpress.XtraEditors.DXErrorProvider;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Ustawienia;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using RejestrVATPozycja = dorvaRel.ORM.Models.RejestrVAT.RejestrVATPozycja;

namespace dorvaRel.UI.ERP.RejestrVAT
{
    public partial class XtraUserControlRejestrVATDetails : MyXtraUserControl
    {
        /// <summary>
        /// Dictionaries loaded by FillSlowniki; the subject-of-taxation list is kept so that
        /// SetDefaults can look up its codes.
        /// </summary>
        List<Slownik> _slownikNIPEU;
        List<Slownik> _slownikStawkaVat;
        List<Slownik> _slownikPrzedmiotOpodatkowania;
        List<Slownik> _slownikTypDokumentu;
        // dane zaimportowane z dokumentu
        bool _isImported = false;
        /// <summary>
        /// Source document of an import; when the correction checkbox is ticked, its payment term
        /// and payment date are copied into Item.
        /// </summary>
        ORM.Models.Dokumenty.DokumentDetails _importDokument;
        /// <summary>
        /// Set by SetReadOnly; InitControls reads it to decide on the add button, and SaveData
        /// returns true without saving while it is set.
        /// </summary>
        bool _readOnly = false;

        /// <summary>
        /// A new control edits a sales ("S") entry dated today with an empty row list, so binding
        /// on Load always has a non-null Item and Pozycje.
        /// </summary>
        public XtraUserControlRejestrVATDetails()
        {
            InitializeComponent();

            Item = new RejestrVATDetails();
            Item.TypRejestru = "S";
            Item.DataObowiazkuPodatkowego = Item.DataZapisu = DateTime.Today;
            Item.Pozycje = new List<RejestrVATPozycja>();
        }

        /// <summary>
        /// The entry being edited; only LoadData replaces it from outside, and the binding sources
        /// keep the instance that was current when Load ran.
        /// </summary>
        public RejestrVATDetails Item { get; private set; }

        /// <summary>
        /// In design mode nothing is read from the repository and nothing is bound.
        /// </summary>
        private void XtraUserControlRejestrVATDetails_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();

                // The binding targets whatever Item is at Load, so LoadData or ImportFromDokument
                // must run before Load for their entry to appear in the bound editors.
                bindingSourceRejestrVATDetails.DataSource = Item;
                bindingSourceRejestrVATPozycje.DataSource = Item.Pozycje;

                xtraUserControlAdresKontrahenta.LoadData(Item.KontahentAdres);

                // Prepare GTU chooser
                checkedComboBoxEditGTUAtrybuty.Properties.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.CSV; // Obtain values as a delimited string
                // Both the list and the current selection come from Item.GTUAtrybutyList, so the
                // combo shows one item per attribute in that list's order.
                checkedComboBoxEditGTUAtrybuty.Properties.DataSource = Item.GTUAtrybutyList; // Specify a data source
                checkedComboBoxEditGTUAtrybuty.Properties.DisplayMember = "Nazwa"; // Specify a column to display
                checkedComboBoxEditGTUAtrybuty.Properties.ValueMember = "Kod"; // Specify a column containing unique values  
                // Kod values of the attributes whose Wartosc is true are joined with commas, for
                // example two selected codes X and Y give "X,Y", which is the form the CSV edit
                // value type expects.
                List<string> selectedEditValueGTU = Item.GTUAtrybutyList.Where(w => w.Wartosc == true).Select(s => s.Kod).ToList();
                checkedComboBoxEditGTUAtrybuty.SetEditValue(string.Join(",", selectedEditValueGTU)); // Assign selected items 

                // Prepare Procedura chooser
                checkedComboBoxEditProceduraAtrybuty.Properties.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.CSV; // Obtain values as a delimited string
                checkedComboBoxEditProceduraAtrybuty.Properties.DataSource = Item.ProceduraAtrybutyList; // Specify a data source
                checkedComboBoxEditProceduraAtrybuty.Properties.DisplayMember = "Nazwa"; // Specify a column to display
                checkedComboBoxEditProceduraAtrybuty.Properties.ValueMember = "Kod"; // Specify a column containing unique values  
                // Same preparation as for GTU, applied to the procedure attributes.
                List<string> selectedEditValueProcedura = Item.ProceduraAtrybutyList.Where(w => w.Wartosc == true).Select(s => s.Kod).ToList();
                checkedComboBoxEditProceduraAtrybuty.SetEditValue(string.Join(",", selectedEditValueProcedura)); // Assign selected items 

                // Must follow FillSlowniki, because SetDefaults reads
                // _slownikPrzedmiotOpodatkowania.
                InitControls();
            }
        }

        /// <summary>
        /// Stores the GTU selection in Item as a positional flag string with one character per
        /// combo item, "1" if checked and "0" otherwise; for example, four items with the second
        /// and fourth checked give "0101".
        /// </summary>
        private void checkedComboBoxEditGTUAtrybuty_EditValueChanged(object sender, EventArgs e)
        {
            // With no items there is nothing to encode, and Item.GTUAtrybuty keeps its previous
            // value.
            if (checkedComboBoxEditGTUAtrybuty.Properties.Items.Count > 0)
            {
                string wartosc = string.Concat(checkedComboBoxEditGTUAtrybuty.Properties.Items.Select(s => s.CheckState == CheckState.Checked == true ? "1" : "0"));
                if (!string.IsNullOrEmpty(wartosc))
                {
                    Item.GTUAtrybuty = wartosc;
                }
            }
        }

        /// <summary>
        /// Encodes the procedure selection the same way as GTU, with one "1" or "0" per item in
        /// list order, into Item.ProceduraAtrybuty.
        /// </summary>
        private void checkedComboBoxEditProceduraAtrybuty_EditValueChanged(object sender, EventArgs e)
        {
            if (checkedComboBoxEditProceduraAtrybuty.Properties.Items.Count > 0)
            {
                string wartosc = string.Concat(checkedComboBoxEditProceduraAtrybuty.Properties.Items.Select(s => s.CheckState == CheckState.Checked == true ? "1" : "0"));
                if (!string.IsNullOrEmpty(wartosc))
                {
                    Item.ProceduraAtrybuty = wartosc;
                }
            }
        }

        /// <summary>
        /// Loads the lookup lists and sets which column each editor stores: NIP EU stores and shows
        /// Kod, VAT rate and subject of taxation store Id, and document type stores Kod.
        /// </summary>
        void FillSlowniki()
        {
            _slownikNIPEU = dorvaRelRepository.Instance.Slowniki.GetSlownikNIPEU();
            // MakeNullable is applied to the NIP EU, document type and subject lists but not to
            // the VAT rate list; ValidateRow requires a rate on every row.
            _slownikNIPEU.MakeNullable("(Nieokreślony)");
            lookUpEditKontrahentNIPEU.Properties.DataSource = _slownikNIPEU;
            // Kod is both displayed and stored, so KontrahentNIPEU holds the dictionary code
            // itself.
            lookUpEditKontrahentNIPEU.Properties.DisplayMember = lookUpEditKontrahentNIPEU.Properties.ValueMember = "Kod";

            _slownikStawkaVat = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT").OrderByPozycja(true);
            repositoryItemLookUpEditSlownikStawkiVat.DataSource = _slownikStawkaVat;
            repositoryItemLookUpEditSlownikStawkiVat.DisplayMember = "Wartosc";
            repositoryItemLookUpEditSlownikStawkiVat.ValueMember = "Id";

            _slownikTypDokumentu = dorvaRelRepository.Instance.Slowniki.GetSlownikRejestrVATTypDokumentu().ToList();
            _slownikTypDokumentu.MakeNullable("(Nieokreślono)");
            lookUpEditTypDokumentu.Properties.DataSource = _slownikTypDokumentu;
            lookUpEditTypDokumentu.Properties.DisplayMember = "Wartosc";
            lookUpEditTypDokumentu.Properties.ValueMember = "Kod";

            _slownikPrzedmiotOpodatkowania = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA").OrderByPozycja(true);
            _slownikPrzedmiotOpodatkowania.MakeNullable("(Nieokreślony)");
            lookUpEditPrzedmiotOpodatkowania.Properties.DataSource = _slownikPrzedmiotOpodatkowania;
            lookUpEditPrzedmiotOpodatkowania.Properties.DisplayMember = "Wartosc";
            lookUpEditPrzedmiotOpodatkowania.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Runs once per Load, after the dictionaries and bindings are in place, and attaches the
        /// chooser handlers only at that point.
        /// </summary>
        void InitControls()
        {
            SetConstraints();
            SetDefaults();
            // In read-only mode the contractor chooser's add button stays hidden, while the show
            // button is always enabled.
            if (!_readOnly)
            {
                xtraUserControlKontrahentChooser1.AddButtonShown = true;
            }
            xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            xtraUserControlKontrahentChooser1.SelectedItemChanged += xtraUserControlKontrahentChooser1_SelectedItemChanged;

            xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            xtraUserControlDokumentChooser1.SelectedItemChanged += XtraUserControlDokumentChooser1_SelectedItemChanged;
        }

        /// <summary>
        /// Length limits for the free-text editors: document number 64, KSeF number 36, contractor
        /// name 250 and NIP 14 characters.
        /// </summary>
        void SetConstraints()
        {
            textEditNumerDokumentu.Properties.MaxLength = 64;
            comboBoxEditNumerKSeF.Properties.MaxLength = 36;
            textEditKontrahentNazwa.Properties.MaxLength = 250;
            textEditKontrahentNIP.Properties.MaxLength = 14;
        }

        /// <summary>
        /// Fills defaults only for entries where IsNew is true; an existing entry keeps its stored
        /// values.
        /// </summary>
        void SetDefaults()
        {
            if (Item.IsNew)
            {
                // "@AUTO_R@" is one of the three entries offered by the Lp combo in the designer.
                Item.Lp = "@AUTO_R@";
                if (Item.TypRejestru == null)
                {
                    Item.TypRejestru = "S";
                }
                if (Item.TypRejestru == "S")
                {
                    // Chooses the subject of taxation from the register type by dictionary code;
                    // SingleOrDefault gives the default value when the code is missing and throws
                    // when the code appears more than once.
                    Item.PrzedmiotOpodatkowaniaId = _slownikPrzedmiotOpodatkowania.Where(w => w.Kod == "DTIU").Select(s => s.Id).SingleOrDefault();
                }
                else if (Item.TypRejestru == "Z")
                {
                    Item.PrzedmiotOpodatkowaniaId = _slownikPrzedmiotOpodatkowania.Where(w => w.Kod == "NTIU").Select(s => s.Id).SingleOrDefault();
                }
                if (Item.TypDokumentu == null)
                {
                    // An empty code is the value for which lookUpEditTypDokumentu_EditValueChanged
                    // enables GTU on a sales entry.
                    Item.TypDokumentu = "";
                }
            }
        }

        /// <summary>
        /// Re-reads the bound Item into the editors after code has changed its properties directly.
        /// </summary>
        public void RefreshData()
        {
            bindingSourceRejestrVATDetails.ResetCurrentItem();
        }

        /// <summary>
        /// Replaces Item and refreshes the contractor, address and document choosers; it does not
        /// re-point the binding sources.
        /// </summary>
        public void LoadData(RejestrVATDetails rejVAT)
        {
            Item = rejVAT;
            // wypełnij pola na ekranie
            xtraUserControlKontrahentChooser1.ShowKontahentById(rejVAT.KontrahentId, false);
            xtraUserControlAdresKontrahenta.LoadData(rejVAT.KontahentAdres);
            xtraUserControlDokumentChooser1.ShowDokumentById(rejVAT.DokumentPowiazanyId);
            // Limits the document search to the entry's contractor; a null id removes that limit.
            xtraUserControlDokumentChooser1.SearchByKontrahentId = rejVAT.KontrahentId;
        }

        /// <summary>
        /// Builds a new register entry from an accounting document, loads it, and then applies
        /// contractor data. Setting _isImported first keeps that data from being overwritten by the
        /// database.
        /// </summary>
        public void ImportFromDokument(ORM.Models.Dokumenty.DokumentDetails dd)
        {
            _isImported = true;
            _importDokument = dd;
            // Any non-empty margin procedure marks the entry as VAT margin (gross).
            bool marzaVAT = !string.IsNullOrEmpty(dd.ProceduraMarzy);
            // stwórz pozycje dla rejestru VAT
            List<RejestrVATPozycja> listaPozycji = dd.Pozycje.Select(s => new RejestrVATPozycja()
            {
                PrzedmiotOpodatkowaniaOpis = s.Nazwa ?? "",
                StawkaVatId = s.StawkaVatId,
                StawkaVat = s.StawkaVat,
                KwotaNetto = s.WartoscNettoDlaVAT(dd.LiczOdCenBrutto),
                PodatekVat = s.WartoscVat,
                KwotaBrutto = s.WartoscBruttoDlaVAT(dd.LiczOdCenBrutto),
            }).ToList();


            // Corrected items are entered with negated amounts, so a corrected row with net 100
            // and VAT 23 becomes net -100 and VAT -23.
            List<RejestrVATPozycja> listaPozycjikorekta = dd.PozycjeKorygowane.Select(s => new RejestrVATPozycja()
            {
                PrzedmiotOpodatkowaniaOpis = s.Nazwa ?? "",
                StawkaVatId = s.StawkaVatId,
                StawkaVat = s.StawkaVat,
                KwotaNetto = -1 * s.WartoscNettoDlaVAT(dd.LiczOdCenBrutto),
                PodatekVat = -1 * s.WartoscVat,
                KwotaBrutto = -1 * s.WartoscBruttoDlaVAT(dd.LiczOdCenBrutto),
            }).ToList();


            // Chooses the register type (S or Z) and the document type code from the source
            // document's type code; an empty string is used for domestic documents.
            string typRej = "S"; // S - podatek nalezny, Z - podatek naliczony
            string typDok = null;
            switch (dd.TypDokumentuKod)
            {
                case "FVS":   // Faktura sprzedaży VAT
                case "PVS":
                    typRej = "S";
                    typDok = "";        // krajowy
                    break;

                case "FVSK":  // Faktura korekta sprzedaży VAT
                    typRej = "S";
                    typDok = "";
                    break;

                case "FVZ":   // Faktura zakupu VAT
                    typRej = "Z";
                    typDok = "";        // krajowy
                    // A purchase document under the cash method gets the document type "MK", and
                    // the purchase correction below does the same.
                    if (dd.MetodaKasowa)
                    {
                        typDok = "MK";
                    }
                    break;

                case "FVZK":  // Faktura korekta zakupu VAT
                    typRej = "Z";
                    typDok = "";        // krajowy
                    if (dd.MetodaKasowa)
                    {
                        typDok = "MK";
                    }
                    break;

                case "NW":    // Nota winien
                    // Rola kontrahenta wskazuje czy chodzi o kupującego czy sprzedającego
                    if (!string.IsNullOrEmpty(dd.KontrahentRola))
                    {
                        // The contractor role decides the register: role "S" puts the note in the
                        // purchase register "Z", and any other non-empty role puts it in the sales
                        // register "S".
                        if (dd.KontrahentRola == "S")
                        {
                            typRej = "Z";
                        }
                        else
                        {
                            typRej = "S";
                        }
                    }
                    else
                    {
                        // domyślnie sprzedaż
                        typRej = "S";
                    }
                    typDok = "WEW";
                    break;

                // Unlisted document types go to sales, and typDok stays null.
                default:      // pozostałe typy -> sprzedaż
                    typRej = "S";
                    break;
            }

            // stwórz pozycję rejestru vat
            RejestrVATDetails rejVAT = new RejestrVATDetails()
            {
                DataZapisu = DateTime.Today,
                DataOperacjiGospodarczej = dd.DataOperacjiGospodarczej,
                DataObowiazkuPodatkowego = null,

                KontrahentId = dd.KontrahentId,

                KontrahentNazwa = dd.KontrahentNazwa,
                KontrahentNIP = dd.KontrahentNip ?? "",
                KontrahentNIPEU = dd.KontrahentNipEU ?? "",

                NumerDokumentu = (dd.TypDokumentuKod == "FVZ" || dd.TypDokumentuKod == "FVZK" || dd.TypDokumentuKod == "FZ" || dd.TypDokumentuKod == "FZK" ? dd.NumerZewnetrzny : dd.NumerWewnetrzny),
                NumerKSeF = dd.NumerKSeF,
                DokumentPowiazanyId = dd.Id,

                TypRejestru = typRej,
                TypDokumentu = typDok,
                DataWystawieniaDokumentu = dd.DataWystawieniaDokumentu,

                MetodaKasowa = dd.MetodaKasowa,
                MPP = dd.MPP,
                VATMarzaBrutto = marzaVAT,

                Pozycje = listaPozycjikorekta.Union(listaPozycji).ToList(),
            };

            // The address is copied only when the document has one; otherwise rejVAT keeps its own
            // address object.
            if (dd.KontrahentAdres != null)
            {
                rejVAT.KontahentAdres.CopyFrom(dd.KontrahentAdres);
            }

            LoadData(rejVAT);
            // Because _isImported is set and the chooser now shows Item.KontrahentId,
            // SetUpDaneKontrahentaZBazy skips the database read, so the contractor name, NIP and
            // address from the document are kept.
            SetUpDaneKontrahentaZBazy();
        }

        /// <summary>
        /// Sets read-only mode on the layout, the three child controls and the row grid.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            layoutControlMain.OptionsView.IsReadOnly = (readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False);

            xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
            xtraUserControlAdresKontrahenta.SetReadOnly(readOnly);
            xtraUserControlDokumentChooser1.SetReadOnly(readOnly);

            gridViewDaneVatPozycje.OptionsBehavior.ReadOnly = readOnly;
            gridViewDaneVatPozycje.OptionsBehavior.Editable = !readOnly;

            // In read-only mode the new-row line and the delete column are hidden, so rows can be
            // neither added nor removed.
            if (readOnly)
            {
                gridViewDaneVatPozycje.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }
            else
            {
                gridViewDaneVatPozycje.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            }
            gridColumnDelete.Visible = !readOnly;
        }

        /// <summary>
        /// After a contractor is picked, its data is copied into Item and, for purchases, its VAT
        /// status is checked.
        /// </summary>
        void xtraUserControlKontrahentChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            SetUpDaneKontrahentaZBazy();
            WeryfikujPodatnikVATDlaZakup();
        }

        /// <summary>
        /// Shows an alert only when the register type is "Z", a contractor is selected, and its
        /// PodatnikVATCzynny is null or false.
        /// </summary>
        void WeryfikujPodatnikVATDlaZakup()
        {
            string typRejestru = radioGroupTypRejestruVat.EditValue as string;
            if (xtraUserControlKontrahentChooser1.SelectedItem != null && typRejestru == "Z")
            {
                if (xtraUserControlKontrahentChooser1.SelectedItem.PodatnikVATCzynny == null || xtraUserControlKontrahentChooser1.SelectedItem.PodatnikVATCzynny == false)
                {
                    ErrorSink.Instance.ShowAlert("Zweryfikuj status podatnika VAT.");
                }
            }
        }

        /// <summary>
        /// Copies name, NIP, NIP EU and the type "G" address of the selected contractor from the
        /// database into both Item and the editors, and limits the document search to that
        /// contractor.
        /// </summary>
        void SetUpDaneKontrahentaZBazy()
        {
            //ustaw dane kontrahenta z bazy danych
            var k = xtraUserControlKontrahentChooser1.SelectedItem;
            if (k != null)
            {
                xtraUserControlDokumentChooser1.SearchByKontrahentId = k.Id;
                // Picking a contractor other than the imported one ends import mode for good, so
                // this and every later selection overwrite the data taken from the document.
                if (_isImported && k.Id != Item.KontrahentId)
                {
                    _isImported = false;
                }
                if (!_isImported)
                {
                    var kon = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(k.Id);
                    if (kon != null)
                    {
                        // ustaw dane kontrahenta
                        textEditKontrahentNazwa.EditValue = Item.KontrahentNazwa = kon.Nazwa;
                        // Both the editor and Item are written, so the screen shows the change
                        // without a rebind; a null NIP or NIP EU becomes an empty string.
                        textEditKontrahentNIP.EditValue = Item.KontrahentNIP = kon.Nip ?? string.Empty;
                        lookUpEditKontrahentNIPEU.EditValue = Item.KontrahentNIPEU = kon.NipEU ?? string.Empty;

                        // Only the first address with type code "G" is used; if none exists, the
                        // address already in Item is kept.
                        var a = kon.Adresy.Where(w => w.TypAdresuKod == "G").FirstOrDefault();
                        if (a != null)
                        {
                            Item.KontahentAdres.CopyFrom(a); // skopiuj dane kontrahenta
                            xtraUserControlAdresKontrahenta.RefreshData();
                        }
                    }
                }
            }
            else
            {
                xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            }
        }

        /// <summary>
        /// Fires when the user picks a related document in the chooser.
        /// </summary>
        void XtraUserControlDokumentChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            SetUpDaneDokumentuZBazy();
        }

        /// <summary>
        /// Fills the document number and KSeF number from the chosen document only when those
        /// fields are still empty, so values typed by the user are kept.
        /// </summary>
        void SetUpDaneDokumentuZBazy()
        {
            if (xtraUserControlDokumentChooser1.SelectedItem != null)
            {
                string typRejestru = radioGroupTypRejestruVat.EditValue as string;
                // ustaw numer dokumentu
                if (string.IsNullOrEmpty(textEditNumerDokumentu.EditValue as string))
                {
                    // Sales ("S") takes the internal number, any other non-null type takes the
                    // external number, and an unset type gives an empty string.
                    textEditNumerDokumentu.EditValue = Item.NumerDokumentu = (typRejestru == null ? "" : (typRejestru == "S" ? xtraUserControlDokumentChooser1.SelectedItem.NumerWewnetrzny : xtraUserControlDokumentChooser1.SelectedItem.NumerZewnetrzny));
                }

                // ustaw numer KSeF
                if (string.IsNullOrEmpty(comboBoxEditNumerKSeF.EditValue as string))
                {
                    comboBoxEditNumerKSeF.EditValue = Item.NumerKSeF = xtraUserControlDokumentChooser1.SelectedItem.NumerKSeF;
                }
            }
        }

        /// <summary>
        /// The contractor and related document ids are copied from the choosers into Item only
        /// here; until then Item keeps the ids from LoadData or the import.
        /// </summary>
        private void XtraUserControlRejestrVATDetails_Validating(object sender, CancelEventArgs e)
        {
            Item.KontrahentId = (xtraUserControlKontrahentChooser1.SelectedItem == null ? (int?)null : xtraUserControlKontrahentChooser1.SelectedItem.Id);
            Item.DokumentPowiazanyId = (xtraUserControlDokumentChooser1.SelectedItem == null ? (int?)null : xtraUserControlDokumentChooser1.SelectedItem.Id);
        }

        /// <summary>
        /// Returns false if standard validation fails, if the user declines to save a duplicate, or
        /// if no register type is chosen; the rows are validated only when everything else passed.
        /// </summary>
        public bool ValidateData()
        {
            bool res = this.Validate();
            bool overExists = false;

            // sprawdź, czy dokument był wpisywany do rejestru vat
            overExists = dorvaRelRepository.Instance.RejestrVAT.CzyWpisanoDokumentDoRejestruVAT(Item);
            if (overExists)
            {
                if (MessageBox.Show("Podany dokument jest już wpisany do rejestru VAT." + "\r\n" + "Czy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    res = false;
                }
            }
            else
            {
                // sprawdź, czy istnieje wpis o takim numerze
                dorvaRelRepository.Instance.RejestrVAT.CheckUniqueNumerDokumentu(Item, out overExists);
                if (overExists)
                {
                    if (MessageBox.Show("Podany numer dokumentu już istnieje." + "\r\n" + "Czy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        res = false;
                    }
                }
            }

            // Any non-string value, including null, counts as no register type; the error text is
            // cleared again once a type is chosen.
            if (radioGroupTypRejestruVat.EditValue is string == false)
            {
                res = false;
                dxErrorProvider1.SetError(radioGroupTypRejestruVat, "Wybierz typ rejestru VAT.");
            }
            else
            {
                dxErrorProvider1.SetError(radioGroupTypRejestruVat, "");
            }

            if (res == true)
            {
                res = this.ValidateVATData();
            }
            return res;
        }

        /// <summary>
        /// In read-only mode this reports success without saving; otherwise IsNew decides between
        /// adding and updating the entry.
        /// </summary>
        public bool SaveData()
        {
            if (_readOnly) { return true; }
            if (ValidateData())
            {
                if (Item.IsNew)
                {
                    dorvaRelRepository.Instance.RejestrVAT.AddRejestrVAT(Item);
                }
                else
                {
                    dorvaRelRepository.Instance.RejestrVAT.UpdateRejestVAT(Item);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Commits the row being edited, then focuses and checks each data row in turn; it stops at
        /// the first invalid row, which stays focused so its column error is visible.
        /// </summary>
        public bool ValidateVATData()
        {
            gridViewDaneVatPozycje.UpdateCurrentRow();
            for (int i = 0; i <= gridViewDaneVatPozycje.DataRowCount - 1; i++)
            {
                gridViewDaneVatPozycje.FocusedRowHandle = i;
                gridViewDaneVatPozycje.ClearColumnErrors();
                var rowIsValid = ValidateRow(gridViewDaneVatPozycje.FocusedRowHandle);
                if (!rowIsValid)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clicking the delete column removes a data row after the user confirms, with "No" as the
        /// default button; the new-item row is skipped.
        /// </summary>
        private void gridViewDaneVat_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (!gridViewDaneVatPozycje.OptionsBehavior.ReadOnly)
            {
                if (e.Column == gridColumnDelete)
                {
                    if (gridViewDaneVatPozycje.IsDataRow(e.RowHandle))
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy na pewno chcesz usunąć wybrany rekord?",
                            dorvaRelUI.MainFormAppName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            gridViewDaneVatPozycje.DeleteRow(e.RowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row validation when leaving a row uses the same rule as ValidateVATData.
        /// </summary>
        private void gridViewDaneVat_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            gridViewDaneVatPozycje.ClearColumnErrors();
            e.Valid = ValidateRow(e.RowHandle);
        }

        /// <summary>
        /// Both data rows and the new-item row need a VAT rate; other row handles, such as group
        /// rows, always pass.
        /// </summary>
        bool ValidateRow(int rowHandle)
        {
            if (gridViewDaneVatPozycje.IsDataRow(rowHandle) || gridViewDaneVatPozycje.IsNewItemRow(rowHandle))
            {
                // stawka vat jest wymagana
                if (gridViewDaneVatPozycje.GetRowCellValue(rowHandle, colStawkaVatId) == null)
                {
                    gridViewDaneVatPozycje.SetColumnError(colStawkaVatId, "Podaj stawkę vat");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Guards CellValueChanged against running again while it is already handling a change.
        /// </summary>
        bool _cellValueChanging; // blokada wykonania innych akcji w trakcie zmiany wartosci pola

        /// <summary>
        /// NoAction stops the grid from showing its own message for an invalid row, leaving only
        /// the column error.
        /// </summary>
        private void gridViewDaneVat_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // no additional actions - the error is shown on the column
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void gridViewDaneVat_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns at once for non-data rows and for calls made while the guard flag is set.
        /// </summary>
        private void gridViewDaneVat_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (!gridViewDaneVatPozycje.IsDataRow(e.RowHandle)) { return; } // tylko dla wierszy rekordów danych
            if (_cellValueChanging) { return; }

            try
            {
                _cellValueChanging = true;
            }
            finally
            {
                _cellValueChanging = false;
            }
        }

        /// <summary>
        /// After the register type changes, the editors are enabled to match and the selected
        /// contractor's VAT status is checked again.
        /// </summary>
        private void radioGroupNaliczonyNalezny_EditValueChanged(object sender, EventArgs e)
        {
            SetTypRejestruVATCtrls();
            WeryfikujPodatnikVATDlaZakup();
        }

        /// <summary>
        /// Enables the editors that belong to the chosen register type; with no type, all
        /// type-dependent editors are disabled.
        /// </summary>
        void SetTypRejestruVATCtrls()
        {
            string typRejestru = radioGroupTypRejestruVat.EditValue as string;

            if (typRejestru == null)
            {
                this.dateEditDataOtrzymaniaDokumentu.Enabled = false;
                this.dateEditDataWystawieniaDokumentu.Enabled = false;
                this.checkedComboBoxEditGTUAtrybuty.Enabled = false;
                this.checkedComboBoxEditProceduraAtrybuty.Enabled = false;
                this.checkEditImportPodatekNaliczony.Enabled = false;
                this.checkEditKorektaPodstawyOpodt.Enabled = false;
                this.dateEditKorektaPOTerminPlatnosci.Enabled = false;
                this.dateEditKorektaPODataZaplaty.Enabled = false;
            }
            else
            {
                if (typRejestru == "Z") // Zakup - podatek naliczony
                {
                    // For purchases the operation date is labelled as the purchase date; receipt
                    // date and import apply, while GTU, procedures and the correction fields are
                    // disabled.
                    layoutControlItemDataOperacjiGospodarczej.Text = "Data zakupu";
                    this.dateEditDataOtrzymaniaDokumentu.Enabled = true;
                    this.dateEditDataWystawieniaDokumentu.Enabled = true;
                    this.checkedComboBoxEditGTUAtrybuty.Enabled = false;
                    this.checkedComboBoxEditProceduraAtrybuty.Enabled = false;
                    this.checkEditImportPodatekNaliczony.Enabled = true;
                    this.checkEditKorektaPodstawyOpodt.Enabled = false;
                    this.dateEditKorektaPOTerminPlatnosci.Enabled = false;
                    this.dateEditKorektaPODataZaplaty.Enabled = false;
                }
                else if (typRejestru == "S") // Sprzedaż - podatek należny
                {
                    // For sales the receipt date and import are disabled, and GTU, procedures and
                    // the correction checkbox are enabled.
                    layoutControlItemDataOperacjiGospodarczej.Text = "Data sprzedaży";
                    this.dateEditDataOtrzymaniaDokumentu.Enabled = false;
                    this.dateEditDataWystawieniaDokumentu.Enabled = true;
                    this.checkedComboBoxEditGTUAtrybuty.Enabled = true;
                    this.checkedComboBoxEditProceduraAtrybuty.Enabled = true;
                    this.checkEditImportPodatekNaliczony.Enabled = false;
                    this.checkEditKorektaPodstawyOpodt.Enabled = true;
                    // The correction dates are enabled only when the checkbox is already ticked;
                    // otherwise their enabled state is left as it was.
                    if (checkEditKorektaPodstawyOpodt.Checked)
                    {
                        this.dateEditKorektaPOTerminPlatnosci.Enabled = true;
                        this.dateEditKorektaPODataZaplaty.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// GTU is enabled only for a sales entry whose document type code is empty; any other code,
        /// or a purchase entry, disables it.
        /// </summary>
        private void lookUpEditTypDokumentu_EditValueChanged(object sender, EventArgs e)
        {
            string typRejestru = radioGroupTypRejestruVat.EditValue as string;
            string typDokumentuKod = lookUpEditTypDokumentu.EditValue as string ?? "";
            if (typRejestru == "S" && typDokumentuKod == "")
            {
                this.checkedComboBoxEditGTUAtrybuty.Enabled = true;
            }
            else
            {
                this.checkedComboBoxEditGTUAtrybuty.Enabled = false;
            }

            // Choosing "MK" ticks the cash method in both the editor and Item; switching to
            // another code leaves it ticked.
            if (typDokumentuKod == "MK")
            {
                checkEditMetodaKasowa.EditValue = Item.MetodaKasowa = true;
            }
        }

        private void checkedComboBoxEditGTUAtrybuty_QueryPopUp(object sender, CancelEventArgs e)
        {
        }

        private void checkedComboBoxEditGTUAtrybuty_QueryCloseUp(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Ticking the checkbox enables both correction dates and, after an import, fills them from
        /// the document's payment term and payment date; unticking disables them and clears both in
        /// Item and on screen.
        /// </summary>
        private void checkEditKorektaPodstawyOpodt_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditKorektaPodstawyOpodt.Checked)
            {
                this.dateEditKorektaPOTerminPlatnosci.Enabled = true;
                this.dateEditKorektaPODataZaplaty.Enabled = true;

                if (_importDokument != null)
                {
                    dateEditKorektaPOTerminPlatnosci.EditValue = Item.KorektaPOTerminPlatnosci = _importDokument.TerminPlatnosci;
                    dateEditKorektaPODataZaplaty.EditValue = Item.KorektaPODataZaplaty = _importDokument.DataZaplaty;
                }

            }
            else
            {
                this.dateEditKorektaPOTerminPlatnosci.Enabled = false;
                this.dateEditKorektaPODataZaplaty.Enabled = false;

                dateEditKorektaPOTerminPlatnosci.EditValue = Item.KorektaPOTerminPlatnosci = null;
                dateEditKorektaPODataZaplaty.EditValue = Item.KorektaPODataZaplaty = null;
            }
        }
    }
}
