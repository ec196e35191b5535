/*
 * Edits one contractor object in a tabbed form. The Load handler fills the dictionary lookups,
 * binds the binding source to Kontrahent, subscribes to the service result events and applies
 * field limits and defaults. Choosing an address type loads the one address of that type from
 * Kontrahent.Adresy into the address editor, creating it if needed. The NIP button and the VAT
 * label start asynchronous service calls whose result events write into both Kontrahent and the
 * editors. SaveData validates format and uniqueness and then adds or updates through the
 * repository; in read-only mode it writes nothing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Adresy;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.Services.GUS;
using dorvaRel.UI.ERP.Ogolne;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using dorvaRel.UI;
using dorvaRel.UI.ERP;
using dorvaRel.Configuration;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using Adres = dorvaRel.ORM.Models.Adresy.Adres;
using KontrahentAdres = dorvaRel.ORM.Models.Adresy.KontrahentAdres;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    public partial class XtraUserControlKontrahentDetails : MyXtraUserControl
    {
        /// <summary>
        /// Index into buttonEditNIP's buttons; the designer adds a single Redo button, so index 0
        /// is the GUS lookup button that is disabled while a lookup runs.
        /// </summary>
        const int SEARCH_BUTTON_INDEX = 0;

        /// <summary>
        /// Owns both asynchronous lookups; its result events are subscribed in InitServices when
        /// the control loads.
        /// </summary>
        KontrahentService _kontrahentService = new KontrahentService();

        /// <summary>
        /// Dictionary lists filled by FillSlowniki; besides feeding the lookups, they are searched
        /// by Kod in the GUS result handler and in UtworzAdresDlaKontrahenta.
        /// </summary>
        List<Slownik> _slownikTypKontrahenta;
        List<Slownik> _slownikPanstwa;
        List<Slownik> _slownikTypAdresu;
        List<Slownik> _slownikNIPEU;
        /// <summary>
        /// The address shown in xtraUserControlAdres, replaced on every address type change; it
        /// references the entry held in Kontrahent.Adresy, not a copy.
        /// </summary>
        Adres _DisplayedAdres = new Adres();
        /// <summary>
        /// Copy buffer kept for the control's lifetime, so an address copied under one type can be
        /// pasted while another type is shown.
        /// </summary>
        Adres _CopyAdres = new Adres();

        /// <summary>
        /// Set by SetReadOnly; when true, SaveData returns true without validating or writing.
        /// </summary>
        bool _readOnly;

        public XtraUserControlKontrahentDetails()
        {
            InitializeComponent();

            // Gives Load and the handlers a non-null Kontrahent even if LoadData is never called.
            Kontrahent = new KontrahentDetails();
        }

        private void XtraUserControlKontrahentSzczegoly_Load(object sender, EventArgs e)
        {
            // In the designer, return before the repository and services are touched.
            if (dorvaRelUI.IsDesignMode)
                return;

            FillSlowniki();
            // Forces the address type lookup to load its data source now, so SetDefaults can read
            // row 0 through GetDataSourceValue.
            lookUpEditTypAdresu.Properties.ForceInitialize();
            // Bound after the dictionaries are in place, so the lookups bound to TypKontrahentaId
            // and NipEU can resolve their values on first display.
            kontahentBindingSource.DataSource = Kontrahent;

            xtraUserControlAtrybutyEncjiList1.SetTypEncji("K");

            // An existing contractor gets its contacts and attributes through LoadData; a new one
            // gets its empty collections loaded here.
            if (Kontrahent.IsNew)
            {   //Dodawanie nowego obiektu                    
                xtraUserControlKontaktList1.LoadData(Kontrahent.Kontakty);
                xtraUserControlAtrybutyEncjiList1.LoadData(Kontrahent.Atrybuty);
            }

            // Runs after binding, so SetDefaults and the address type handler it triggers work on
            // the bound Kontrahent.
            InitServices();
            InitControls();
        }

        void InitServices()
        {
            _kontrahentService.StatusPodatnikaVATResult += _kontrahentService_StatusPodatnikaVATResult;
            _kontrahentService.PobierzDanePodmiotuResult += _kontrahentService_PobierzDanePodmiotuResult;
        }

        /// <summary>
        /// Result of the GUS lookup started by PobierzDaneKontrahenta. Each value is written to
        /// both Kontrahent and its editor. The finally block re-enables the lookup button on every
        /// path, including a service error or an empty result.
        /// </summary>
        void _kontrahentService_PobierzDanePodmiotuResult(object sender, object result, Exception ex = null)
        {
            try
            {
                // A service error is rethrown; the finally block still re-enables the button.
                if (ex != null)
                    throw ex;

                if (result is KontrahentService.DanePodmiotu)
                {
                    KontrahentService.DanePodmiotu p = result as KontrahentService.DanePodmiotu;

                    // GUS entity codes "F" and "LF" map to dictionary code "OF", and "P" and "LP"
                    // map to "PG"; Single throws unless the dictionary holds exactly one such
                    // entry. For any other code, only the editor is cleared and
                    // Kontrahent.TypKontrahentaId keeps its value.
                    if ((p.TypPodmiotu == "F") || (p.TypPodmiotu == "LF"))
                    {
                        lookUpEditTypKontrahenta.EditValue = Kontrahent.TypKontrahentaId = _slownikTypKontrahenta.Where(w => w.Kod == "OF").Select(s => s.Id).Single();
                    }
                    else if ((p.TypPodmiotu == "P") || (p.TypPodmiotu == "LP"))
                    {
                        lookUpEditTypKontrahenta.EditValue = Kontrahent.TypKontrahentaId = _slownikTypKontrahenta.Where(w => w.Kod == "PG").Select(s => s.Id).Single();
                    }
                    else
                    {
                        lookUpEditTypKontrahenta.EditValue = null;
                    }

                    // Names are overwritten only when GUS returns them. Setting these editors
                    // fires SetKontrahentNazwa, which rebuilds Nazwa for a new contractor; the
                    // assignment of NazwaPodmiotu below runs later, so the GUS name wins.
                    if (!string.IsNullOrEmpty(p.Imie))
                        textEditImie.EditValue = Kontrahent.Imie = p.Imie;

                    if (!string.IsNullOrEmpty(p.Nazwisko))
                        textEditNazwisko.EditValue = Kontrahent.Nazwisko = p.Nazwisko;

                    memoEditNazwa.EditValue = Kontrahent.Nazwa = p.NazwaPodmiotu;
                    textEditRegon.EditValue = Kontrahent.Regon = p.REGON;

                    // The GUS address is written into the address of the type with dictionary code
                    // "G", created in Kontrahent.Adresy if missing. The province is stored
                    // lower-cased.
                    Adres gusAdres = UtworzAdresDlaKontrahenta(_slownikTypAdresu.Where(w => w.Kod == "G").Select(s => s.Id.Value).Single());
                    gusAdres.Wojewodztwo = p.Wojewodztwo.ToLower();
                    gusAdres.Powiat = p.Powiat;
                    gusAdres.Gmina = p.Gmina;
                    gusAdres.Miejscowosc = p.Miejscowosc;
                    gusAdres.Ulica = p.Ulica;
                    gusAdres.KodPocztowy = p.KodPocztowy;
                    gusAdres.NumerDomu = p.NumerNieruchomosci;
                    gusAdres.NumerLokalu = p.NumerLokalu;

                    // Re-reads all bound values and refreshes the address and contact subcontrols,
                    // which were changed behind their backs.
                    RefreshData();
                }
                else 
                {
                    // Any result that is not DanePodmiotu, null included, ends here.
                    ErrorSink.Instance.ShowAlert("Serwis GUS nie zwrócił żadnych danych.");
                }
            }
            finally
            {
                buttonEditNIP.Properties.Buttons[SEARCH_BUTTON_INDEX].Enabled = true;
            }
        }

        /// <summary>
        /// Result of SprawdzStatusPodanikaVAT. That call disables nothing, so this handler has no
        /// finally block to re-enable a control.
        /// </summary>
        void _kontrahentService_StatusPodatnikaVATResult(object sender, object result, Exception ex = null)
        {
            if (ex != null)
                throw ex;

            if (result is KontrahentService.StatusPodmiotu)
            {
                KontrahentService.StatusPodmiotu s = result as KontrahentService.StatusPodmiotu;
                // Shows the service message, or empty text when there is none.
                ErrorSink.Instance.ShowAlert(s.Komunikat ?? "");

                checkEditPodatnikVATCzynny.EditValue = Kontrahent.PodatnikVATCzynny = s.Czynny;

                // Accounts fill only empty fields. The single-account field is set only when it is
                // empty and exactly one account came back; two accounts leave it untouched. The
                // list field is filled when it is empty, joined by Environment.NewLine. For
                // example, three 26-digit accounts joined with "\r\n" give 26×3 + 2×2 = 82
                // characters.
                if (s.RachunkiBankowe.Length > 0)
                {
                    if (string.IsNullOrEmpty(Kontrahent.RachunekBankowy) && s.RachunkiBankowe.Length == 1)
                        textEditRachunekBankowy.EditValue = Kontrahent.RachunekBankowy = s.RachunkiBankowe[0];

                    if (string.IsNullOrEmpty(Kontrahent.RachunkiBankowe))
                    {
                        string rachunkiBankowe = string.Join(Environment.NewLine, s.RachunkiBankowe);

                        // MaxLength is the 1024 set by SetConstraints during Load, so any longer
                        // joined list is cut to its first 1024 characters.
                        if (rachunkiBankowe.Length > memoEditRachunkiBankowe.Properties.MaxLength)
                            rachunkiBankowe = rachunkiBankowe.Substring(0, memoEditRachunkiBankowe.Properties.MaxLength);

                        memoEditRachunkiBankowe.EditValue = Kontrahent.RachunkiBankowe = rachunkiBankowe;
                    }
                }
            }
        }

        void FillSlowniki()
        {
            _slownikPanstwa = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("PANSTWA");
            // The address type list gets no such entry, so row 0 of that lookup is a real type,
            // which SetDefaults selects.
            SlownikHelper.MakeNullable(_slownikPanstwa, "(Nieokreślony)");     //Tworzy pustą wartość 

            _slownikNIPEU = dorvaRelRepository.Instance.Slowniki.GetSlownikNIPEU();
            SlownikHelper.MakeNullable(_slownikNIPEU, "(Nieokreślony)");     //Tworzy pustą wartość

            lookUpEditNIPEU.Properties.DataSource = _slownikNIPEU;
            // Kod is both shown and stored, so Kontrahent.NipEU holds the country code string that
            // ValidateData compares with "PL".
            lookUpEditNIPEU.Properties.DisplayMember = lookUpEditNIPEU.Properties.ValueMember = "Kod";

            _slownikTypKontrahenta = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_KONTRAHENTOW");
            SlownikHelper.MakeNullable(_slownikTypKontrahenta, "(Nieokreślony)");     //Tworzy pustą wartość

            lookUpEditTypKontrahenta.Properties.DataSource = _slownikTypKontrahenta;
            lookUpEditTypKontrahenta.Properties.DisplayMember = "Wartosc";
            // Stores the dictionary Id in TypKontrahentaId; the type change handler reads Kod from
            // the selected row instead.
            lookUpEditTypKontrahenta.Properties.ValueMember = "Id";

            _slownikTypAdresu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_ADRESOW");
            lookUpEditTypAdresu.Properties.DataSource = _slownikTypAdresu;
            lookUpEditTypAdresu.Properties.DisplayMember = "Wartosc";
            lookUpEditTypAdresu.Properties.ValueMember = "Id";
        }

        void InitControls()
        {
            SetConstraints();   //Ograniczenia kontrolek
            SetDefaults();      //Ustawienie wartości domyślnych kontrolek
        }

        /// <summary>
        /// Metoda ograniczająca możliwości edycji kontrolek
        /// </summary>
        void SetConstraints()
        {
            // 12 characters for NIP leave room for a 10-digit number plus separators; the GUS and
            // VAT lookups strip dashes before use.
            textEditKod.Properties.MaxLength = 64;

            //NIP
            buttonEditNIP.Properties.MaxLength = 12;

            //REGON
            textEditRegon.Properties.MaxLength = 14;
            // The mask accepts 9 to 14 digits: "123456789" passes, "12345678" does not.
            textEditRegon.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            textEditRegon.Properties.Mask.EditMask = "[0-9]{9,14}";

            //PESEL
            textEditPesel.Properties.MaxLength = 12;
            textEditPesel.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            // The PESEL mask requires exactly 11 digits.
            textEditPesel.Properties.Mask.EditMask = "[0-9]{11}";

            //NrEORI
            textEditNrEORI.Properties.MaxLength = 240;

            //Nazwa kontrahenta, Nazwa skrócona, Komentarz
            memoEditNazwa.Properties.MaxLength = 250;
            textEditNazwaSkrocona.Properties.MaxLength = 128;
            memoEditKomentarz.Properties.MaxLength = 250;

            //Rachunki bankowe
            textEditRachunekBankowy.Properties.MaxLength = 56;
            memoEditRachunkiBankowe.Properties.MaxLength = 1024;
        }

        /// <summary>
        /// Metoda ustawiająca wartości domyślne kontrolek
        /// </summary>
        void SetDefaults()
        {
            //Aktywowanie pierwszej zakładki
            tabbedControlGroupKontrahentDetailsKontakt.SelectedTabPage = layoutControlGroupTabOgolne;

            //Domyslne ustawienia
            if (Kontrahent.IsNew)
            {
                // New contractors start as both supplier and customer.
                Kontrahent.CzyDostawca = true;
                Kontrahent.CzyOdbiorca = true;
            }

            // The address editor and the copy and paste buttons stay off until an address type is
            // selected.
            xtraUserControlAdres.Enabled = false;
            simpleButtonCopyAddress.Enabled = simpleButtonPasteAddress.Enabled = false;

            // Selecting the first address type fires lookUpEditTypAdresu_EditValueChanged, which
            // loads or creates that address and turns the address controls back on.
            lookUpEditTypAdresu.EditValue = lookUpEditTypAdresu.Properties.GetDataSourceValue("Id", 0);
        }

        #region Metody

        public override void SetReadOnly(bool readOnly)
        {
            // Passes the flag to the layout and all three subcontrols; SaveData also checks it.
            _readOnly = readOnly;
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            xtraUserControlAdres.SetReadOnly(readOnly);
            xtraUserControlKontaktList1.SetReadOnly(readOnly);
            xtraUserControlAtrybutyEncjiList1.SetReadOnly(readOnly);
        }

        /// <summary>
        /// Metoda odświeżająca dane u źródła kontrolki bindingSource
        /// </summary>
        public void RefreshData()
        {
            // Makes the bound editors re-read every property of Kontrahent after code has assigned
            // properties directly.
            kontahentBindingSource.ResetCurrentItem();
            xtraUserControlAdres.RefreshData();
            xtraUserControlKontaktList1.RefreshData();
        }

        /// <summary>
        /// Metoda ładująca dane kontrahenta do kontrolki
        /// </summary>
        /// <param name="k">Obiekt kontrahenta</param>
        public void LoadData(KontrahentDetails k)
        {
            // Only Load assigns Kontrahent to the binding source, so this call is expected before
            // the control loads; the contact and attribute lists are loaded here directly.
            Kontrahent = k;
            xtraUserControlKontaktList1.LoadData(k.Kontakty);
            xtraUserControlAtrybutyEncjiList1.LoadData(k.Atrybuty);
        }

        public void SetKontrahentNIP(string nipEU, string nip)
        {
            // Sets only the object; the editors show these values when the binding next reads
            // them, at Load or on RefreshData.
            Kontrahent.NipEU = nipEU;
            Kontrahent.Nip = nip;
        }

        /// <summary>
        /// Metoda sprawdzająca poprawność wprowadzonych danych
        /// </summary>
        public bool ValidateData()
        {
            // Validate handles standard control validation. A single repository call then reports
            // duplicate code, NIP, REGON and PESEL for this contractor's Id. Each duplicate counts
            // only while its editor is enabled, so fields turned off by the contractor type cannot
            // block a save. Errors are set or cleared on every call, so old markers disappear.
            bool result = Validate();

            bool kodExists = false;
            bool nipExsits = false;
            bool regonExsits = false;
            bool peselExsits = false;

            dorvaRelRepository.Instance.Kontrahenci.CheckUniqueKeys(Kontrahent.Id, Kontrahent.Kod, Kontrahent.Nip,
                Kontrahent.Regon, Kontrahent.Pesel, out kodExists, out nipExsits, out regonExsits, out peselExsits);

            if (textEditKod.Enabled && kodExists)
            {   //Kod
                result = false;
                errorProvider1.SetError(textEditKod, "Kontrahent o podanym kodzie już istnieje.");
            }
            else
            {
                errorProvider1.SetError(textEditKod, string.Empty);
            }

            if (buttonEditNIP.Enabled && nipExsits)
            {   //Nip
                result = false;
                errorProvider1.SetError(lookUpEditNIPEU, "Kontrahent z podanym numerem NIP już istnieje.");
                errorProvider1.SetError(buttonEditNIP, "Kontrahent z podanym numerem NIP już istnieje.");
            }
            else
            {
                errorProvider1.SetError(lookUpEditNIPEU, string.Empty);
                errorProvider1.SetError(buttonEditNIP, string.Empty);
            }

            // The format is checked only with no prefix or "PL". The regex needs ten consecutive
            // digits anywhere in the text: "1234567890" passes, while "123-456-78-90" has no such
            // run and fails.
            if (buttonEditNIP.Enabled && buttonEditNIP.Text != "")
            {   //Nip
                if ((lookUpEditNIPEU.EditValue == null) || (lookUpEditNIPEU.EditValue == DBNull.Value) || ((lookUpEditNIPEU.EditValue as string ?? "") == "PL"))
                {
                    System.Text.RegularExpressions.Match v = System.Text.RegularExpressions.Regex.Match(buttonEditNIP.Text, "[0-9]{10}");
                    if (!v.Success)
                    {
                        result = false;
                        errorProvider1.SetError(buttonEditNIP, "Numer NIP ma niepoprawny format.");
                    }
                    else
                    {
                        errorProvider1.SetError(buttonEditNIP, string.Empty);
                    }
                }
                else
                {
                    errorProvider1.SetError(buttonEditNIP, string.Empty);
                }
            }

            if (textEditRegon.Enabled && regonExsits)
            {   //Regon
                result = false;
                errorProvider1.SetError(textEditRegon, "Kontrahent z podanym numerem REGON już istnieje.");
            }
            else
            {
                errorProvider1.SetError(textEditRegon, string.Empty);
            }

            if (textEditPesel.Enabled && peselExsits)
            {   //Pesel
                result = false;
                errorProvider1.SetError(textEditPesel, "Kontrahent z podanym numerem PESEL już istnieje.");
            }
            else
            {
                errorProvider1.SetError(textEditPesel, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Metoda zapisujące obiekt kontrahenta
        /// </summary>
        public bool SaveData()
        {
            // Callers treat read-only as saved, though nothing is written.
            if (_readOnly)
                return true;

            if (ValidateData())
            {
                // IsNew decides between adding and updating.
                if (Kontrahent.IsNew)
                    dorvaRelRepository.Instance.Kontrahenci.AddKontrahent(Kontrahent);
                else
                    dorvaRelRepository.Instance.Kontrahenci.UpdateKontrahent(Kontrahent);
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        public KontrahentDetails Kontrahent
        {
            // Replaced only by the constructor and LoadData.
            get;
            private set;
        }

        private void lookUpEditTypAdresu_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared lookup gives null. Otherwise, the Id of the selected row selects or
            // creates the matching address.
            if (lookUpEditTypAdresu.EditValue != null)
            {
                simpleButtonCopyAddress.Enabled = simpleButtonPasteAddress.Enabled = true;
                int typAdresuId = (int)lookUpEditTypAdresu.GetColumnValue("Id");
                Adres kontrahentAdres = UtworzAdresDlaKontrahenta(typAdresuId);

                _DisplayedAdres = kontrahentAdres;
                xtraUserControlAdres.LoadData(_DisplayedAdres);

                xtraUserControlAdres.Enabled = true;
            }
            else
            {
                xtraUserControlAdres.Enabled = false;
                simpleButtonCopyAddress.Enabled = simpleButtonPasteAddress.Enabled = false;
            }
        }

        Adres UtworzAdresDlaKontrahenta(int typAdresuId)
        {
            // SingleOrDefault assumes at most one address per type. A new entry defaults to the
            // country with code "PL" and is added at once, so just viewing a type adds an empty
            // address to the contractor.
            KontrahentAdres kontrahentAdres = Kontrahent.Adresy.Where(a => a.TypAdresuId == typAdresuId).SingleOrDefault();

            if (kontrahentAdres == null)
            {
                kontrahentAdres = new KontrahentAdres
                {
                    TypAdresuId = typAdresuId,
                };
                kontrahentAdres.PanstwoId = _slownikPanstwa.Where(w => w.Kod == "PL").Select(s => s.Id).SingleOrDefault();
                Kontrahent.Adresy.Add(kontrahentAdres);
            }

            return kontrahentAdres;
        }

        private void simpleButtonCopyAddress_Click(object sender, EventArgs e)
        {
            // Copies values field by field, so later edits to the shown address leave the buffer
            // unchanged.
            _CopyAdres.PanstwoId = _DisplayedAdres.PanstwoId;
            _CopyAdres.Miejscowosc = _DisplayedAdres.Miejscowosc;
            _CopyAdres.KodPocztowy = _DisplayedAdres.KodPocztowy;
            _CopyAdres.Poczta = _DisplayedAdres.Poczta;
            _CopyAdres.Ulica = _DisplayedAdres.Ulica;
            _CopyAdres.NumerDomu = _DisplayedAdres.NumerDomu;
            _CopyAdres.NumerLokalu = _DisplayedAdres.NumerLokalu;
            _CopyAdres.Wojewodztwo = _DisplayedAdres.Wojewodztwo;
            _CopyAdres.Powiat = _DisplayedAdres.Powiat;
            _CopyAdres.Gmina = _DisplayedAdres.Gmina;
        }

        private void simpleButtonPasteAddress_Click(object sender, EventArgs e)
        {
            // Writing the buffer into the shown address is left to the address control.
            xtraUserControlAdres.PasteAdres(_CopyAdres);
        }

        private void lookUpEditTypKontrahenta_EditValueChanged(object sender, EventArgs e)
        {
            // Editors are switched by type Kod. "OF" turns on PESEL and the name fields; "PG"
            // turns on REGON and EORI and turns off PESEL and the names. Any other Kod leaves the
            // editors as they were, and no selection turns off PESEL, REGON and EORI. ValidateData
            // checks only enabled editors, so this choice decides which uniqueness checks apply.
            if ((lookUpEditTypKontrahenta.EditValue != null) && (lookUpEditTypKontrahenta.EditValue != DBNull.Value))
            {
                Slownik selected = (lookUpEditTypKontrahenta.GetSelectedDataRow() as Slownik);

                if (selected.Kod == "OF")
                {   //Osoba fizyczna
                    buttonEditNIP.Enabled = lookUpEditNIPEU.Enabled = true;
                    textEditPesel.Enabled = true;
                    textEditRegon.Enabled = false;
                    textEditRegon.Enabled = true;
                    textEditNrEORI.Enabled = false;
                    textEditImie.Enabled = true;
                    textEditNazwisko.Enabled = true;
                }
                else if (selected.Kod == "PG")
                {   //Podmiot gospodarczy
                    buttonEditNIP.Enabled = lookUpEditNIPEU.Enabled = true;
                    textEditPesel.Enabled = false;
                    textEditRegon.Enabled = true;
                    textEditNrEORI.Enabled = true;
                    textEditImie.Enabled = false;
                    textEditNazwisko.Enabled = false;
                }
            }
            else
            {   //Gdy ustawione dla innych wiersz
                buttonEditNIP.Enabled = lookUpEditNIPEU.Enabled = true;
                textEditPesel.Enabled = false;
                textEditRegon.Enabled = false;
                textEditNrEORI.Enabled = false;
            }
        }

        private void buttonEditNIP_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Redo button reacts. An existing contractor is asked for confirmation first,
            // since the GUS data overwrites its type, name, REGON and address. Dashes are removed,
            // so "123-456-78-90" becomes "1234567890", which is stored back into the editor and
            // into Kontrahent.Nip.
            if (e.Button.Kind == ButtonPredefines.Redo)
            {
                if (Kontrahent.IsNew)
                {
                    string nip = buttonEditNIP.Text.Replace("-", "").Trim();
                    buttonEditNIP.EditValue = Kontrahent.Nip = nip;
                    PobierzDaneKontrahenta(nip);
                }
                else
                {
                    if (XtraMessageBox.Show("Czy chcesz zastąpić istniejące dane tego kontrahenta danymi pobranymi z serwisu GUS?",
                        dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string nip = buttonEditNIP.Text.Replace("-", "").Trim();
                        buttonEditNIP.EditValue = Kontrahent.Nip = nip;
                        PobierzDaneKontrahenta(nip);
                    }
                }
            }
        }

        void PobierzDaneKontrahenta(string nip)
        {
            // An unregistered licence only shows a notice; the button is disabled only after this
            // check passes.
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }

            buttonEditNIP.Properties.Buttons[SEARCH_BUTTON_INDEX].Enabled = false;    //Blokuje możliwość wywoływania tej metody w momencie gdy proces trwa
            // The result arrives through _kontrahentService_PobierzDanePodmiotuResult, which
            // re-enables the button.
            _kontrahentService.PobierzDanePodmiotuAsync(nip);
        }

        private void labelControlPodatnikVATSprawdzStatus_Click(object sender, EventArgs e)
        {
            // Dashes and outer spaces are stripped; an empty NIP only prompts the user.
            string nip = buttonEditNIP.Text.Replace("-", "").Trim();
            if (!string.IsNullOrEmpty(nip))
            {
                SprawdzStatusPodanikaVAT(nip);
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Podaj numer identyfikacji podatkowej.");
            }
        }

        void SprawdzStatusPodanikaVAT(string nip)
        {
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                ErrorSink.Instance.ShowOnlyForRegistredUsers();
                return;
            }

            // The result arrives through _kontrahentService_StatusPodatnikaVATResult.
            _kontrahentService.StatusPodatnikaVATNewAsync(nip);
        }

        private void textEditImie_EditValueChanged(object sender, EventArgs e)
        {
            SetKontrahentNazwa();
        }

        private void textEditNazwisko_EditValueChanged(object sender, EventArgs e)
        {
            SetKontrahentNazwa();
        }

        void SetKontrahentNazwa()
        {
            // Only a new contractor's Nazwa follows the first and last name; for example, first
            // name "X" and no last name give "X " trimmed to "X". An existing contractor keeps its
            // Nazwa.
            if (Kontrahent.IsNew)
            {
                memoEditNazwa.EditValue = Kontrahent.Nazwa = ((textEditImie.EditValue ?? "") + " " + (textEditNazwisko.EditValue ?? "")).Trim();
            }
        }
    }
}
