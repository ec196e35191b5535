using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Adresy;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Repositories;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.Ogolne;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;
using Adres = dorvaRel.ORM.Models.Adresy.Adres;

namespace dorvaRel.UI.ERP.Dokumenty
{
    /// <summary>
    /// Kontrolka do wyświetlenia szczegółowych danych dotyczących dokumentu
    /// </summary>
    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
    {
        /// <summary>
        /// The flag is set only around assigning the binding DataSource in BindData.
        /// </summary>
        bool _dataBinding;
        List<Slownik> _slownikTypDokumentu; // słownik z typami dokumentów
        List<Slownik> _slownikKontrahentRola; // słownik z rolami kontrahenta w dokumencie
        List<Slownik> _slownikNIPEU; // słownik z NIP UE
        List<Slownik> _slownikTypOperacjiGospodarczej; // słownik z typami operacji gospodarczych
        List<Slownik> _slownikFormaPlatnosci; // słownik z formami płatności
        List<Slownik> _slownikOznaczeniaFaktury; // słownik z oznaczeniami faktur
        List<Slownik> _slownikProceduraMarzy; // słownik z procedurami marzy
        List<Slownik> _slownikKsięgowoscPozycjeKsiegowe; // słownik z pozycjami ksiegowymi
        /// <summary>
        /// This field is protected, unlike the other dictionaries, so derived controls can read the
        /// loaded KSeF statuses after FillSlowniki has run.
        /// </summary>
        protected List<Slownik> _slownikStatusKSeF; // słownik ze statusami KSeF

        protected bool _readOnlyMode = false;

        /// <summary>
        /// The nullable flag has three states, and null means the question has not been decided
        /// yet.
        /// </summary>
        bool? _canSetNazwaBasedOnImieNazwisko;

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private TextEdit textEditMiejsceWystawieniaDokumentu;
        private DateEdit dateEditDataWystawieniaDokumentu;
        private DateEdit dateEditDataOperacjiGospodarczej;
        private LayoutControlItem layoutControlItemDataOperacjiGospodarczej;
        private LayoutControlItem layoutControlItemDataWystawieniaDokumentu;
        private LayoutControlItem layoutControlItemMiejsceWystawieniaDokumentu;
        private LabelControl labelControlDokumentTytul;
        private TextEdit textEditNumerWewnetrznySuffix;
        private TextEdit textEditNumerWewnetrznyNumer;
        private TextEdit textEditNumerWewnetrznyPrefix;
        private LayoutControlItem layoutControlItemNumerWewnetrznyPrefix;
        private LayoutControlItem layoutControlItemNumerWewnetrznyNumer;
        private LayoutControlItem layoutControlItemNumerWewnetrznySuffix;
        private LayoutControlItem layoutControlItemDokumentTytul;
        private TextEdit textEditNumerZewnetrzny;
        private LayoutControlItem layoutControlItemNumerZewnetrzny;
        private XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private LayoutControlItem layoutControlItemKontrahent;
        private LayoutControlItem layoutControlItemKontrahentNazwa;
        private TextEdit textEditWystawil;
        private TextEdit textEditOdebral;
        private LayoutControlItem layoutControlItemDokumentOdebral;
        private LayoutControlItem layoutControlItemDokumentWystawil;
        private MemoEdit memoEditUwagi;
        private LayoutControlItem layoutControlItemUwagi;
        private System.Windows.Forms.BindingSource bindingSourceDokumentDetails;
        private XtraUserControlDokumentPozycjeDetails xtraUserControlDokumentPozycjaList1;
        private LayoutControlItem layoutControlItemDokumentPozycjaList;
        private LookUpEdit lookUpEditTypOperacjiGospodarczej;
        private LayoutControlGroup layoutControlGroupKsiegowanieKSeF;
        private DateEdit dateEditTerminPlatnosci;
        private LayoutControlItem layoutControlItemTerminPlatnosci;
        private CheckEdit checkEditZaplacono;
        private SpinEdit spinEditZaplaconoKwota;
        private LayoutControlItem layoutControlItemZaplaconoKwota;
        private LayoutControlItem layoutControlItemZaplacono;
        private LookUpEdit lookUpEditFormaPlatnosci;
        private LayoutControlItem layoutControlItemFormaPlatnosci;
        private LayoutControlItem layoutControlItemAdnotacjaPrawna;
        private LayoutControlGroup layoutControlGroupAdnotacje;
        private ComboBoxEdit comboEditAdnotacjaPrawna;
        private LookUpEdit lookUpEditOznaczenieFaktury;
        private LayoutControlItem layoutControlItemOznaczenieFaktury;
        private TextEdit textEditPrzyczynaKorekty;
        private LayoutControlItem layoutControlItemPrzyczynaKorekty;
        private TextEdit textEditDokumentKorygowanyNumer;
        private LayoutControlItem layoutControlItemDokumentKorygowanyNumer;
        private PopupContainerControl popupContainerControlKontrahentAdres;
        private XtraUserControlAdres xtraUserControlKontrahentAdres;
        private TextEdit textEditKontrahentIdentyfikatorPodatkowy;
        private LayoutControlItem layoutControlItemKontrahentNIP;
        private LayoutControlGroup layoutControlGroupPlatnosc;
        private EmptySpaceItem emptySpaceItem1;
        private LookUpEdit lookUpEditKontrahentNIPEU;
        private LayoutControlItem layoutControlItemKontrahentNIPEU;
        private CheckButton checkButtonKontrahentNipTypN;
        private LayoutControlItem layoutControlItemKontrahentNipTypN;
        private CheckButton checkButtonKontrahentNipTypR;
        private LayoutControlItem layoutControlItemKontrahentNipTypR;
        private CheckButton checkButtonKontrahentNipTypP;
        private LayoutControlItem layoutControlItemKontrahentNipTypP;
        private CheckEdit checkEditNiePodlegaKsiegowaniu;
        private LayoutControlItem layoutControlItemNiePodlegaKsiegowaniu;
        private LookUpEdit lookUpEditKsiegujNaPozycji;
        private LayoutControlItem layoutControlItemKsiegujNaPozycji;
        private CheckEdit checkEditMetodaKasowa;
        private LayoutControlItem layoutControlItemMetodaKasowa;
        private CheckEdit checkEditMPP;
        private LayoutControlItem layoutControlItemMPP;
        private EmptySpaceItem emptySpaceItem3;
        private XtraUserControlAtrybutyEncjiList xtraUserControlAtrybutyEncjiList1;
        private LayoutControlGroup layoutControlGroupAtrybuty;
        private LayoutControlItem layoutControlItemAtrybuty;
        private DateEdit dateEditDataZaplaty;
        private LayoutControlItem layoutControlItemDataZaplaty;
        private CheckEdit checkEditOdwrotneObciazenie;
        private LayoutControlItem layoutControlItemOdwrotneObciazenie;
        private CheckEdit checkEditSamofakturowanie;
        private LayoutControlItem layoutControlItemSamofakturowanie;
        private LookUpEdit lookUpEditProceduraMarzy;
        private LayoutControlItem layoutControlItemProceduraMarzy;
        private CheckEdit checkEditZwolnienieVAT;
        private LayoutControlItem layoutControlItemZwolnienieVAT;
        private EmptySpaceItem emptySpaceItem2;
        private PopupContainerEdit textEditKontrahentAdres;
        private LayoutControlItem layoutControlItemKontrahentAdres;
        private TextEdit textEditKontrahentNazwa;
        private EmptySpaceItem emptySpaceItem5;
        private TextEdit textEditKontrahentImie;
        private LayoutControlItem layoutControlItemKontrahentImie;
        private TextEdit textEditKontrahentNazwisko;
        private LayoutControlItem layoutControlItemKontrahentNazwisko;
        private ToggleSwitch toggleSwitchKontrahentTyp;
        private LayoutControlItem layoutControlItemKontrahentTyp;
        private SimpleLabelItem simpleLabelItemKontrahentNazwa;
        private SimpleLabelItem simpleLabelItemKontrahentIdentyfikatorPodatkowy;
        private CheckButton checkButtonKontrahentNipTypI;
        private LayoutControlItem layoutControlItemKontrahentNipTypI;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private TextEdit textEditNumerKSeF;
        private LayoutControlItem layoutControlItemNumerKSeF;
        private ToggleSwitch toggleSwitchLiczOdBrutto;
        private LayoutControlItem layoutControlItemLiczOdBruttoNetto;
        private EmptySpaceItem emptySpaceItem8;
        private CheckEdit checkEditNieOdliczajVAT;
        private LayoutControlItem layoutControlItemNieOdliczajVAT;
        private TabbedControlGroup tabbedControlGroupPodmioty;
        private LayoutControlGroup layoutControlGroupNabywca;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem12;
        private LookUpEdit lookUpEditKontrahentaRola;
        private LayoutControlItem layoutControlItemKontrahentRola;
        private TabbedControlGroup tabbedControlGroupKsiegowanieKSeF;
        private LayoutControlGroup layoutControlGroupTabKsiegowosc;
        private LayoutControlItem layoutControlItemTypOperacjiGospodarczej;
        private LayoutControlGroup layoutControlGroupTabKSeF;
        private LookUpEdit lookUpEditStatusKSeF;
        private LayoutControlItem layoutControlItemStatusKSeF;
        private TextEdit textEditNumerRefSesjiKSeF;
        private LayoutControlItem layoutControlItemNumerRefSesjiKSeF;
        private TextEdit textEditNumerRefDokKSeF;
        private LayoutControlItem layoutControlItemNumerRefDokKSeF;

        /// <summary>
        /// Inicjuje Control XtraUserControlDokumentDetails
        /// </summary>
        public XtraUserControlDokumentDetails()
        {
            // zainicjalizuj komponenty Controla
            InitializeComponent();

            // utwórz nową instancję modelu
            Item = new DokumentDetails();

            // The constructor gives Item non-null address and position lists. BindData reads
            // Item.Pozycje.Count without a null check, so replacing Item with one whose Pozycje is
            // null would throw there.
            Item.KontrahentAdres = new Adres();
            Item.Pozycje = new List<DokumentPozycja>();
            Item.PozycjeKorygowane = new List<DokumentPozycja>();
        }

        /// <summary>
        /// Zdarzenie wykonywane podczas ładowania Control
        /// </summary>
        private void XtraUserControlDokumentDetails_Load(object sender, System.EventArgs e)
        {
            // sprawdź czy projektant nie ładuje formatki
            if (dorvaRelUI.IsDesignMode == false)
            {
                // załaduj słowniki
                FillSlowniki();

                // Only new documents get an empty address and load attributes here. Existing
                // documents reach the attribute list through other paths, and their address is
                // left as it is.
                if (Item.IsNew)
                {
                    // utwórz nowego kontrahenta dla dokumentu
                    if (Item.KontrahentAdres == null)
                        Item.KontrahentAdres = new Adres();

                    // załaduj atrybuty dokumentu
                    xtraUserControlAtrybutyEncjiList1.LoadData(Item.Atrybuty);
                }

                // The entity type code is set on every load, for new and existing documents alike,
                // before the bound data is shown.
                xtraUserControlAtrybutyEncjiList1.SetTypEncji("D");

                // dodaj obsługę zdarzeń
                xtraUserControlKontrahentChooser1.SelectedItemChanged += xtraUserControlKontrahentChooser1_SelectedItemChanged;
                // Handlers are attached in Load, and the designer path skips them. Loading the
                // control again would attach each handler a second time.
                xtraUserControlKontrahentChooser1.AddButtonClickEvent += XtraUserControlKontrahentChooser1_AddButtonClick;
                xtraUserControlDokumentPozycjaList1.AsortymentAdded += XtraUserControlDokumentPozycjaList1_AsortymentAdded;

                // załaduj kontrolę danymi
                BindData(true);
                // zainicjuj kontrolki z danymi domyślnymi
                InitControls();
            }
        }

        /// <summary>
        /// Pokazywanie wpisanego wartości NIP i NIPEU zapisanego w dokumencie (gdy jest pusty wybrany Kontrahent) w oknie dodawania nowego kontrahent
        /// </summary>
        private void XtraUserControlKontrahentChooser1_AddButtonClick(object sender, Kontrahenci.XtraUserControlKontrahentChooser.AddButtonClickEA e)
        {
            // Kontrahent nie wybrany?
            if (xtraUserControlKontrahentChooser1.SelectedItem == null)
            {
                // Text is coalesced to an empty string, so the add window always receives non-null
                // NIP values. These values are copied only when no counterparty is selected.
                // Otherwise the event arguments stay as the chooser set them.
                e.KontrahentNIPEU = lookUpEditKontrahentNIPEU.Text ?? "";
                e.KontrahentNIP = textEditKontrahentIdentyfikatorPodatkowy.Text ?? "";
            }
        }

        /// <summary>
        /// Wykonywane zdarzenie po dodaniu nowej pozycji asortmentowej w edytorze pozycji dokumentu
        /// Próba podpowiedzi Rodzaj Operacji gospodarczej i celu księgowego - Księguj na pozycji
        /// </summary>
        private void XtraUserControlDokumentPozycjaList1_AsortymentAdded(object sender, XtraUserControlDokumentPozycjeDetails.AsortymentAddedEA e)
        {
            // spróbuj ustalić TypId operacji gospodarczej na podstawie dodanej pozycji i kontrahenta na dokumencie
            GetAutopodpowiedzRodzajOperacjiGospodarczej(e.DokumentPozycja);
            // spróbuj ustalić cel księgowy na podstawie dodanej pozycji i kontrahenta na dokumencie
            GetAutopodpowiedzKsiegujNaPozycji(e.DokumentPozycja);
        }

        /// <summary>
        /// Autopodpowiedź Księguj na pozycji na podstawie wzorca księgowego (wg sprawdzenia kolejnych reguł ustawień księgowość) 
        /// </summary>
        private bool GetAutopodpowiedzKsiegujNaPozycji(DokumentPozycja dp)
        {
            // Czy włączone autopodpowiedzi?
            if (ConfigurationManager.Instance.KsiegowoscSettings.PodpowiadajKsiegujNaPozycji)
                // Czy PKPIR lub PKPIR nie ustawione?
                if ((!ConfigurationManager.Instance.ProfilFirmySettings.PKPIR.HasValue) || ConfigurationManager.Instance.ProfilFirmySettings.PKPIR.Value)
                    // Czy KsiegujNaPozycji pusty (nie wybrany z listy)
                    if (!(lookUpEditKsiegujNaPozycji.EditValue as int?).HasValue)
                    {
                        // podpowiedz ustawić KsiegujNaPozycji
                        int? v = dorvaRelRepository.Instance.Dokumenty.GetAutopodpowiedzKsiegowoscKolumnaKPIR(Item.TypDokumentuId, dp, xtraUserControlKontrahentChooser1.SelectedItem?.Id);

                        // udało się ustalić kolumnę podpowiedzi?
                        if (v.HasValue)
                        {
                            // odpowiedź autopodpowiedzi
                            lookUpEditKsiegujNaPozycji.EditValue = Item.KsiegujNaPozycji = v;

                            // This returns true only when a column was actually set. It returns
                            // false when suggestions are switched off, the PKPIR setting is
                            // explicitly false, a column is already chosen, or the repository
                            // returns null. Callers use true to stop looping.
                            return true;
                        }
                    }

            // autopodpowiedź nie wykonana
            return false;
        }


        /// <summary>
        /// Autopodpowiedź Rodzaj operacji gospodarczej na podstawie wzorca księgowego (wg sprawdzenia kolejnych reguł ustawień księgowość) 
        /// </summary>
        private bool GetAutopodpowiedzRodzajOperacjiGospodarczej(DokumentPozycja dp)
        {
            // Czy włączone autopodpowiedzi?
            if (ConfigurationManager.Instance.KsiegowoscSettings.PodpowiadajRodzajOperacjiGospodarczej)
            { 
                // Czy RodzajOperacjiGospodarczejId pusty (nie wybrany z listy)
                int? v = lookUpEditTypOperacjiGospodarczej.EditValue as int?;  
                
                // A value already chosen in the lookup is never overwritten. The suggestion is
                // only asked for while the field is empty, so a manual choice always wins over
                // later added positions.
                if (!v.HasValue)
                {
                    // podpowiedz ustawić RodzajOperacjiGospodarczejId
                    v = dorvaRelRepository.Instance.Dokumenty.GetAutopodpowiedzKsiegowoscRodzajOperacjiGospodarczejId(Item.TypDokumentuId, dp, xtraUserControlKontrahentChooser1.SelectedItem?.Id);

                    // udało się ustalić typ operacji gospodarczej?
                    if (v.HasValue)
                    {
                        // odpowiedź autopodpowiedzi
                        lookUpEditTypOperacjiGospodarczej.EditValue = Item.RodzajOperacjiGospodarczejId = v;
                        
                        // This returns true only when a value was written. A disabled option, an
                        // existing choice or a null from the repository all give false.
                        return true;
                    }
                }
            }

            // autopodpowiedź nie wykonana
            return false;
        }

        /// <summary>
        /// Wstrzymuje wiązanie danych dla kontrolek Control XtraUserControlDokumentDetails
        /// </summary>
        public void SuspendBinding()
        {
            // czy wiązanie pracuje?
            if (bindingSourceDokumentDetails.IsBindingSuspended == false)
            {
                // wstrzymaj binding
                bindingSourceDokumentDetails.SuspendBinding();
            }
        }

        /// <summary>
        /// Wznawia wiązanie danych dla kontrolek Control XtraUserControlDokumentDetails
        /// </summary>
        public void ResumeBinding()
        {
            // czy wiązanie jest wstrzymane?
            if (bindingSourceDokumentDetails.IsBindingSuspended)
            {
                // wznów binding
                bindingSourceDokumentDetails.ResumeBinding();
                // Mono's ResumeBinding only lifts the suspension; the editors get the document's new values as under .NET
                bindingSourceDokumentDetails.ResetBindings(false);
            }

            // odśwież kontrolkę z pozycjami dokumentu
            xtraUserControlDokumentPozycjaList1.RefreshData();
        }

        /// <summary>
        /// Wiąże Dokument do kontrolek
        /// </summary>
        /// <param name="withDefaults">Załaduj domyślne wartości dla nowego dokumentu</param>
        public void BindData(bool withDefaults)
        {
            // aktualizacja formatu VAT
            checkButtonKontrahentNipTypN.Checked = Item.KontrahentNipTyp == "N";
            // The NIP type buttons are set from Item before the binding source is attached. Each
            // button is checked only on an exact code match, so a null or unknown KontrahentNipTyp
            // leaves all four buttons unchecked.
            checkButtonKontrahentNipTypR.Checked = Item.KontrahentNipTyp == "R";
            checkButtonKontrahentNipTypP.Checked = Item.KontrahentNipTyp == "P";
            checkButtonKontrahentNipTypI.Checked = Item.KontrahentNipTyp == "I";

            // _dataBinding is true only while the DataSource is being assigned. The finally block
            // resets it even if the assignment throws, so the flag never stays set after a failed
            // bind.
            try
            {
                _dataBinding = true;

                // Ustaw źródło danych
                bindingSourceDokumentDetails.DataSource = Item;
            }
            finally
            {
                _dataBinding = false;
            }

            // The counterparty chooser is refreshed after the binding source is set, so it shows
            // the KontrahentId now held by Item.
            xtraUserControlKontrahentChooser1.ShowKontahentById(Item.KontrahentId, true);

            // ustaw wartość dla toggleSwitchKontrahentTyp
            if (!String.IsNullOrEmpty(Item.KontrahentImie) || !String.IsNullOrEmpty(Item.KontrahentNazwisko))
            {
                // "OF" is chosen when either the first name or the surname is non-empty. Only when
                // both are null or empty does the switch fall back to "PG".
                toggleSwitchKontrahentTyp.EditValue = "OF";
            }
            else
            {
                toggleSwitchKontrahentTyp.EditValue = "PG";
            }

            // załaduj adres kontrahenta
            xtraUserControlKontrahentAdres.LoadData(Item.KontrahentAdres);
            // A null address yields an empty string, so the edit never receives null. LoadData
            // above is still called with the possibly null address.
            textEditKontrahentAdres.EditValue = Item.KontrahentAdres?.ToDisplayFormattedSingleLine() ?? "";

            // Positions are loaded before the new-document branch so the position list reflects
            // Item even when no document type is found.
            xtraUserControlDokumentPozycjaList1.LoadData(Item);

            // jeżeli nowy dokument
            if (Item.IsNew)
            {
                // odszukaj typ dokumentu
                Slownik _selectedTypDokumentu = _slownikTypDokumentu.Where(w => w.Kod == Item.TypDokumentuKod).SingleOrDefault();

                // czy znaleziono typ dokumentu?
                if (_selectedTypDokumentu != null)
                {
                    // ustaw ID dokumentu
                    Item.TypDokumentuId = _selectedTypDokumentu.Id.Value;

                    // ustaw typ i tytuł dokumentu
                    Item.TytulDokumentu = _selectedTypDokumentu.Wartosc;

                    // Gdy dokument nie z KSeF?
                    if (!Item.ImportKSeF)
                    {
                        // Ustaw wzorzec numeru dokumentu
                        SetDokumentNumerWewnetrznyFormat();
                    }
                }

                // Gdy LiczOdCenBrutto nie ustawione (opcjonalne)?
                if (!Item.LiczOdCenBrutto.HasValue)
                    // Ustaw odliczanie VAT wg Bez VAT czy rachunek?
                    Item.LiczOdCenBrutto = Item.CzyDokumentBezVATCzyRachunek();
            }

            // ustaw tytuł dokumentu
            labelControlDokumentTytul.Text = (Item.TytulDokumentu ?? labelControlDokumentTytul.Text).ToUpper();

            // Cloned documents keep their copied values. They get neither company defaults nor
            // suggestions, even when withDefaults is true or they have positions.
            if (Item.IsClone == false)
            {
                // sprawdź parametr withDefaults
                if (withDefaults)
                {
                    // ustaw domyślne dane dotyczące dokumentu w ustawieniach firmy
                    SetDefaultsForNew();
                }

                // sprawdź czy dokument jest nowy i ma jakieś pozycje
                if (Item.IsNew && (Item.Pozycje.Count > 0))
                {
                    // dla każdej pozycji dokumentu
                    foreach (var p in Item.Pozycje)
                    {
                        // A successful suggestion writes the value into the lookup. Every later
                        // call then sees a non-null EditValue and returns false, so break only
                        // skips repository queries for the remaining positions. The first position
                        // that yields a suggestion decides the value.
                        if (GetAutopodpowiedzRodzajOperacjiGospodarczej(p))
                            break; // wyjdź, gdy udana autopodpowiedź
                    }

                    // dla każdej pozycji dokumentu
                    foreach (var p in Item.Pozycje)
                    {
                        // This uses the same first-match rule as the loop above. It runs
                        // separately because a position that suggests an operation type may not
                        // suggest a column, and the reverse.
                        if (GetAutopodpowiedzKsiegujNaPozycji(p))
                            break; // wyjdź, gdy udana autopodpowiedź
                    }
                }
            }
        }

        /// <summary>
        /// Załaduj słowniki
        /// </summary>
        private void FillSlowniki()
        {
            // pobierz słownik z typami dokumentów (cachowany)
            _slownikTypDokumentu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_DOKUMENTOW");

            // pobierz słownik z NIP UE
            _slownikNIPEU = dorvaRelRepository.Instance.Slowniki.GetSlownikNIPEU();
            // ustaw domyślne wartości
            _slownikNIPEU.MakeNullable("(Nieokreślony)");
            // pobierz słownik z rolami kontrahenta w dokumencie
            _slownikKontrahentRola = dorvaRelRepository.Instance.Slowniki.GetSlownikKontrahentRola();

            // Kontahent rola
            lookUpEditKontrahentaRola.Properties.DataSource = _slownikKontrahentRola;
            // Counterparty role, margin procedure and KSeF status are keyed by Kod. The operation
            // type, payment form, invoice marking and booking column lookups are keyed by Id. The
            // bound model properties must use the matching key type.
            lookUpEditKontrahentaRola.Properties.DisplayMember = "Wartosc";
            lookUpEditKontrahentaRola.Properties.ValueMember = "Kod";

            // kupiec NIPEU
            lookUpEditKontrahentNIPEU.Properties.DataSource = _slownikNIPEU;
            // Display and value members are both Kod, so the visible Text equals the stored code.
            // The add-counterparty handler relies on this when it passes Text as the EU NIP value.
            lookUpEditKontrahentNIPEU.Properties.DisplayMember = lookUpEditKontrahentNIPEU.Properties.ValueMember = "Kod";

            // Typ operacji Gospodarczej
            _slownikTypOperacjiGospodarczej = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_OPERACJI_GOSPODARCZYCH").OrderByPozycja(true);
            // ustaw domyślne wartości
            _slownikTypOperacjiGospodarczej.MakeNullable("(Nieokreślony)");
            // MakeNullable is called before the list becomes the DataSource, so the lookup is
            // built from the list including the entry labelled "(Nieokreślony)".
            lookUpEditTypOperacjiGospodarczej.Properties.DataSource = _slownikTypOperacjiGospodarczej;
            lookUpEditTypOperacjiGospodarczej.Properties.DisplayMember = "Wartosc";
            lookUpEditTypOperacjiGospodarczej.Properties.ValueMember = "Id";

            // Forma płatności
            _slownikFormaPlatnosci = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("FORMY_PLATNOSCI").OrderByPozycja(true);
            // ustaw domyślne wartości
            _slownikFormaPlatnosci.MakeNullable("(Nieokreślony)");
            lookUpEditFormaPlatnosci.Properties.DataSource = _slownikFormaPlatnosci;
            lookUpEditFormaPlatnosci.Properties.DisplayMember = "Wartosc";
            lookUpEditFormaPlatnosci.Properties.ValueMember = "Id";

            // Oznaczenie faktury
            _slownikOznaczeniaFaktury = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OZNACZENIA_FAKTUR").Where(w => w.Kod != "ZW" 
                && w.Kod != "MK" && w.Kod != "OO" && w.Kod != "SF" && w.Kod != "MA" && w.Kod != "MS" && w.Kod != "MT" && w.Kod != "MU").ToList().OrderByPozycja(true);
            // ustaw domyślne wartości
            _slownikOznaczeniaFaktury.MakeNullable("(Brak)");
            // Entries with the codes filtered out above never appear in this lookup, so they
            // cannot be chosen here even when present in the cached dictionary.
            lookUpEditOznaczenieFaktury.Properties.DataSource = _slownikOznaczeniaFaktury;
            lookUpEditOznaczenieFaktury.Properties.DisplayMember = "Wartosc";
            lookUpEditOznaczenieFaktury.Properties.ValueMember = "Id";

            // Procedura marzy
            _slownikProceduraMarzy = dorvaRelRepository.Instance.Slowniki.GetSlownikProceduryMarzy();
            // ustaw domyślne wartości
            _slownikProceduraMarzy.MakeNullable("(Brak)");
            lookUpEditProceduraMarzy.Properties.DataSource = _slownikProceduraMarzy;
            lookUpEditProceduraMarzy.Properties.DisplayMember = "Wartosc";
            lookUpEditProceduraMarzy.Properties.ValueMember = "Kod";

            // Księguj na pozycji
            _slownikKsięgowoscPozycjeKsiegowe = dorvaRelRepository.Instance.Slowniki.GetSlownikKsiegowoscPozycjeKsiegowe().OrderBy(o => o.Wartosc).ToList();
            // ustaw domyślne wartości
            _slownikKsięgowoscPozycjeKsiegowe.MakeNullable("(Nieokreślono)");
            // This list is ordered by display text, not by Pozycja like the other cached
            // dictionaries.
            lookUpEditKsiegujNaPozycji.Properties.DataSource = _slownikKsięgowoscPozycjeKsiegowe;
            lookUpEditKsiegujNaPozycji.Properties.DisplayMember = "Wartosc";
            lookUpEditKsiegujNaPozycji.Properties.ValueMember = "Id";

            // KSeF - status KSeF
            _slownikStatusKSeF = dorvaRelRepository.Instance.Slowniki.GetSlownikStatusKSeF();
            // ustaw domyślne wartości
            _slownikStatusKSeF.MakeNullable("(Nieokreślony)");
            // The status is stored by Kod, and the placeholder entry is added before binding, as
            // for the other lookups.
            lookUpEditStatusKSeF.Properties.DataSource = _slownikStatusKSeF;
            lookUpEditStatusKSeF.Properties.DisplayMember = "Wartosc";
            lookUpEditStatusKSeF.Properties.ValueMember = "Kod"; 
            
            // wczytaj adnotacje prawne
            comboEditAdnotacjaPrawna.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikAdnotacjePrawne());
        }
    }
}
