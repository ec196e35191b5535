using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using dorvaRel.Base;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI;
using dorvaRel.UI.ERP;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.UI.ERP.Kontrahenci;
using DevExpress.XtraLayout;
using dorvaRel.UI.ERP.JPK;
#if DOKUMENT_DETAILS_BEHAVIOR // another version of the class; only InitializeComponent below is built
using dorvaRel.Base.Contract.Factories;
using dorvaRel.Base.Contract.VatRepositories;
using dorvaRel.Base.WindowsCommands;
using dorvaRel.ORM.Models.Dokumenty.PozycjaDokumentu.CommandHandlers;
using dorvaRel.ORM.Models.Kontrahenci.Services;
using dorvaRel.ORM.Models.Magazyn.Towary.ValueObjects;
using dorvaRel.Services.Core.Services.VatProvider.Interface;
using dorvaRel.UI.ERP.Common.HandlerServices;
using dorvaRel.UI.ERP.Common.XtraUserControlConfig;
using static dorvaRel.Base.Helper.EnumerationExtensions;
using dorvaRel.UI.ERP.Ogolne.GenericForms;
using dorvaRel.ORM.Models.Dokumenty.ValueObjects;
using dorvaRel.UI.ERP.PodatekVAT;
using dorvaRel.UI.ERP.Common;
using dorvaRel.ORM.Models.Kontrahenci.ValueObjects;
using dorvaRel.Base.Contract.FormProviders;
using dorvaRel.ORM.Models.Ogolne.Notifications.ValueObjects;
using dorvaRel.ORM.Models.Ogolne.Notifications;
using dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentDetailsBehaviors;
using dorvaRel.ORM.Models.Adresy.Services;
using dorvaRel.UI.ERP.Adresy;

#endif
namespace dorvaRel.UI.ERP.Dokumenty
{   
    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
    {
#if DOKUMENT_DETAILS_BEHAVIOR // another version of the class; only InitializeComponent below is built
        DokumentDetailsBehavior m_Behavior;
        public DokumentDetailsBehavior Behavior
        {
            get { return m_Behavior; }
        }

        #region Constructors

        public XtraUserControlDokumentDetails()
            : base()
        {
            // The lookup sources below must be set after the designer has created the editors.
            InitializeComponent();



            xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            //
            // lookUpEditTypOperacjiGospodarczej
            //
            lookUpEditTypOperacjiGospodarczej.Properties.DataSource =
                dorvaRel.Base.Helper.EnumerationExtensions.GetAllValuesAndDescriptions<DokumentTyp>().Where(dt => dt.Key != DokumentTyp.None).OrderBy(dt => dt.Value);

            lookUpEditTypOperacjiGospodarczej.Properties.ValueMember = "Key";
            lookUpEditTypOperacjiGospodarczej.Properties.DisplayMember = "Value";
            lookUpEditTypOperacjiGospodarczej.EditValue = DokumentTyp.None;
            //
            // lookUpEditOznaczenieFaktury
            //
            lookUpEditOznaczenieFaktury.Properties.DataSource =
                dorvaRel.Base.Helper.EnumerationExtensions.GetAllValuesAndDescriptions<DokumentOznaczenieFaktury>();
            lookUpEditOznaczenieFaktury.Properties.ValueMember = "Key";
            lookUpEditOznaczenieFaktury.Properties.DisplayMember = "Value";
            lookUpEditOznaczenieFaktury.EditValue = DokumentOznaczenieFaktury.Normalna;
            // The formatter turns the bound enum into its description text. Without it the raw
            // value would be displayed.
            lookUpEditOznaczenieFaktury.Properties.DisplayFormat.Format = new Helper.GenericFormats.EnumerationFormatter(typeof(DokumentOznaczenieFaktury));
            //
            // lookUpEditKsiegujNaPozycji
            //
            lookUpEditKsiegujNaPozycji.Properties.DataSource =
                dorvaRel.Base.Helper.EnumerationExtensions.GetAllValuesAndDescriptions<DokumentKolumnaKsiegiPozycja>().Where(kkp => kkp.Key != DokumentKolumnaKsiegiPozycja.Inna);
            lookUpEditKsiegujNaPozycji.Properties.ValueMember = "Key";
            lookUpEditKsiegujNaPozycji.Properties.DisplayMember = "Value";
            lookUpEditKsiegujNaPozycji.EditValue = DokumentKolumnaKsiegiPozycja.None;

            //
            // lookUpEditFormaPlatnosci
            //
            lookUpEditFormaPlatnosci.Properties.DataSource =
            dorvaRel.Base.Helper.EnumerationExtensions.GetAllValuesAndDescriptions<DokumentFormaPlatnosci>();
            lookUpEditFormaPlatnosci.Properties.ValueMember = "Key";
            lookUpEditFormaPlatnosci.Properties.DisplayMember = "Value";
            lookUpEditFormaPlatnosci.EditValue = DokumentFormaPlatnosci.Undefined;
            //
            // spinEditZaplaconoKwota
            //
            spinEditZaplaconoKwota.EditValue = 0.0;
        }
        #endregion
        #region Properties

        DokumentDetails m_Item;

        #endregion


        #region Events handling default (created in designer)

        void XtraUserControlDokumentDetails_Load(object sender, EventArgs e)
        {
        }

        private void XtraUserControlDokumentDetails_Validating(object sender, CancelEventArgs e)
        {
        }
        private void toggleSwitchLiczOdBrutto_EditValueChanged(object sender, System.EventArgs e)
        {
        }
        private void lookUpEditProceduraMarzy_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue must hold a DokumentProceduraMarzy or null, or the unboxing cast throws. A
            // sender that is not a LookUpEdit yields null. ControlBehavior must be a
            // DokumentDetailsBehavior, or the write-back throws.
            DokumentProceduraMarzy? dpm = (DokumentProceduraMarzy?)((sender as DevExpress.XtraEditors.LookUpEdit)?.EditValue ?? null);
            (this.ControlBehavior as DokumentDetailsBehavior).Item.ProceduraMarzy = dpm;
        }
        private void lookUpEditOznaczenieFaktury_EditValueChanged(object sender, EventArgs e)
        {
            // Same rule as the margin-procedure handler: EditValue must be a
            // DokumentOznaczenieFaktury or null, and ControlBehavior must be a
            // DokumentDetailsBehavior.
            DokumentOznaczenieFaktury? dof = (DokumentOznaczenieFaktury?)((sender as DevExpress.XtraEditors.LookUpEdit)?.EditValue ?? null);
            (this.ControlBehavior as DokumentDetailsBehavior).Item.OznaczenieFaktury = dof;
        }
        private void checkEditNiePodlegaKsiegowaniu_CheckedChanged(object sender, EventArgs e)
        {
            // The reset runs only when the active behaviours do not include NiePodlegaKsiegowaniu.
            // Otherwise the check box is left alone and the column editor keeps its value and
            // enabled state.
            if (!(this.ControlBehavior as DokumentDetailsBehavior).Behaviors.Contains(DokumentDetailsBehaviors.XtraUserControlDokumentDetailsBehaviors.BehaviorNee.NiePodlegaKsiegowaniu))
            {
                // Checking forces the Default column and locks the editor, so the user cannot pick
                // a column for a document excluded from the books. Unchecking returns to None and
                // unlocks it.
                if ((sender as DevExpress.XtraEditors.CheckEdit).Checked)
                {
                    lookUpEditKsiegujNaPozycji.EditValue = DokumentKolumnaKsiegiPozycja.Default;
                    lookUpEditKsiegujNaPozycji.Enabled = false;
                }
                else
                {
                    lookUpEditKsiegujNaPozycji.EditValue = DokumentKolumnaKsiegiPozycja.None;
                    lookUpEditKsiegujNaPozycji.Enabled = true;
                }

            }
        }
        private void checkEditZaplacono_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit ce = (DevExpress.XtraEditors.CheckEdit)sender;
            // Only unchecking has an effect: the paid amount drops to 0.0. Checking leaves any
            // amount already entered in place.
            if (!ce.Checked)
            {
                spinEditZaplaconoKwota.EditValue = 0.0;
            }

        }
        private void checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
#endif

        /// <summary>
        /// All editors bind to DokumentDetails through one binding source. The address popup and
        /// the firm/person toggle ("PG"/"OF") have no binding, so their handlers carry those
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            textEditNumerRefDokKSeF = new DevExpress.XtraEditors.TextEdit();
            bindingSourceDokumentDetails = new System.Windows.Forms.BindingSource(components);
            textEditNumerRefSesjiKSeF = new DevExpress.XtraEditors.TextEdit();
            lookUpEditStatusKSeF = new DevExpress.XtraEditors.LookUpEdit();
            lookUpEditKontrahentaRola = new DevExpress.XtraEditors.LookUpEdit();
            checkEditNieOdliczajVAT = new DevExpress.XtraEditors.CheckEdit();
            toggleSwitchLiczOdBrutto = new DevExpress.XtraEditors.ToggleSwitch();
            textEditNumerKSeF = new DevExpress.XtraEditors.TextEdit();
            checkButtonKontrahentNipTypI = new DevExpress.XtraEditors.CheckButton();
            toggleSwitchKontrahentTyp = new DevExpress.XtraEditors.ToggleSwitch();
            textEditKontrahentNazwisko = new DevExpress.XtraEditors.TextEdit();
            textEditKontrahentImie = new DevExpress.XtraEditors.TextEdit();
            checkEditZwolnienieVAT = new DevExpress.XtraEditors.CheckEdit();
            lookUpEditProceduraMarzy = new DevExpress.XtraEditors.LookUpEdit();
            checkEditSamofakturowanie = new DevExpress.XtraEditors.CheckEdit();
            checkEditOdwrotneObciazenie = new DevExpress.XtraEditors.CheckEdit();
            dateEditDataZaplaty = new DevExpress.XtraEditors.DateEdit();
            xtraUserControlAtrybutyEncjiList1 = new dorvaRel.UI.ERP.Ogolne.XtraUserControlAtrybutyEncjiList();
            checkEditMPP = new DevExpress.XtraEditors.CheckEdit();
            checkEditMetodaKasowa = new DevExpress.XtraEditors.CheckEdit();
            lookUpEditKsiegujNaPozycji = new DevExpress.XtraEditors.LookUpEdit();
            checkEditNiePodlegaKsiegowaniu = new DevExpress.XtraEditors.CheckEdit();
            checkButtonKontrahentNipTypP = new DevExpress.XtraEditors.CheckButton();
            checkButtonKontrahentNipTypR = new DevExpress.XtraEditors.CheckButton();
            checkButtonKontrahentNipTypN = new DevExpress.XtraEditors.CheckButton();
            lookUpEditKontrahentNIPEU = new DevExpress.XtraEditors.LookUpEdit();
            textEditKontrahentIdentyfikatorPodatkowy = new DevExpress.XtraEditors.TextEdit();
            popupContainerControlKontrahentAdres = new DevExpress.XtraEditors.PopupContainerControl();
            xtraUserControlKontrahentAdres = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres();
            textEditDokumentKorygowanyNumer = new DevExpress.XtraEditors.TextEdit();
            textEditPrzyczynaKorekty = new DevExpress.XtraEditors.TextEdit();
            lookUpEditOznaczenieFaktury = new DevExpress.XtraEditors.LookUpEdit();
            lookUpEditFormaPlatnosci = new DevExpress.XtraEditors.LookUpEdit();
            checkEditZaplacono = new DevExpress.XtraEditors.CheckEdit();
            spinEditZaplaconoKwota = new DevExpress.XtraEditors.SpinEdit();
            dateEditTerminPlatnosci = new DevExpress.XtraEditors.DateEdit();
            lookUpEditTypOperacjiGospodarczej = new DevExpress.XtraEditors.LookUpEdit();
            xtraUserControlDokumentPozycjaList1 = new XtraUserControlDokumentPozycjeDetails();
            memoEditUwagi = new DevExpress.XtraEditors.MemoEdit();
            textEditWystawil = new DevExpress.XtraEditors.TextEdit();
            textEditOdebral = new DevExpress.XtraEditors.TextEdit();
            xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            textEditNumerZewnetrzny = new DevExpress.XtraEditors.TextEdit();
            labelControlDokumentTytul = new DevExpress.XtraEditors.LabelControl();
            textEditNumerWewnetrznySuffix = new DevExpress.XtraEditors.TextEdit();
            textEditNumerWewnetrznyNumer = new DevExpress.XtraEditors.TextEdit();
            textEditNumerWewnetrznyPrefix = new DevExpress.XtraEditors.TextEdit();
            textEditMiejsceWystawieniaDokumentu = new DevExpress.XtraEditors.TextEdit();
            dateEditDataWystawieniaDokumentu = new DevExpress.XtraEditors.DateEdit();
            dateEditDataOperacjiGospodarczej = new DevExpress.XtraEditors.DateEdit();
            comboEditAdnotacjaPrawna = new DevExpress.XtraEditors.ComboBoxEdit();
            textEditKontrahentAdres = new DevExpress.XtraEditors.PopupContainerEdit();
            textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemMiejsceWystawieniaDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDataOperacjiGospodarczej = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDokumentTytul = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupKsiegowanieKSeF = new DevExpress.XtraLayout.LayoutControlGroup();
            tabbedControlGroupKsiegowanieKSeF = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroupTabKsiegowosc = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemTypOperacjiGospodarczej = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKsiegujNaPozycji = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNiePodlegaKsiegowaniu = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNieOdliczajVAT = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupTabKSeF = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemStatusKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNumerRefSesjiKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNumerRefDokKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupAdnotacje = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemDokumentWystawil = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDokumentOdebral = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemPrzyczynaKorekty = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemOznaczenieFaktury = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemMPP = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemOdwrotneObciazenie = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemAdnotacjaPrawna = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemZwolnienieVAT = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemProceduraMarzy = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemMetodaKasowa = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemSamofakturowanie = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDataWystawieniaDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDokumentKorygowanyNumer = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupPlatnosc = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemFormaPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemTerminPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemZaplaconoKwota = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemZaplacono = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDataZaplaty = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNumerZewnetrzny = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupAtrybuty = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemNumerWewnetrznySuffix = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNumerWewnetrznyNumer = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemNumerWewnetrznyPrefix = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemLiczOdBruttoNetto = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            tabbedControlGroupPodmioty = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroupNabywca = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentTyp = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentImie = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItemKontrahentNazwa = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlItemKontrahentAdres = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNIP = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItemKontrahentIdentyfikatorPodatkowy = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlItemKontrahentNipTypN = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNipTypI = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNipTypR = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemKontrahentNipTypP = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemKontrahentRola = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDokumentPozycjaList = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerRefDokKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSourceDokumentDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerRefSesjiKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditStatusKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKontrahentaRola.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditNieOdliczajVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(toggleSwitchLiczOdBrutto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(toggleSwitchKontrahentTyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentImie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditZwolnienieVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditProceduraMarzy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditSamofakturowanie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditOdwrotneObciazenie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataZaplaty.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataZaplaty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMPP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMetodaKasowa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKsiegujNaPozycji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditNiePodlegaKsiegowaniu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKontrahentNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentIdentyfikatorPodatkowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupContainerControlKontrahentAdres)).BeginInit();
            popupContainerControlKontrahentAdres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEditDokumentKorygowanyNumer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditPrzyczynaKorekty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditOznaczenieFaktury.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditFormaPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditZaplacono.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditZaplaconoKwota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTerminPlatnosci.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTerminPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditTypOperacjiGospodarczej.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memoEditUwagi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditWystawil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditOdebral.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerZewnetrzny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznySuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznyNumer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznyPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditMiejsceWystawieniaDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataWystawieniaDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataOperacjiGospodarczej.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboEditAdnotacjaPrawna.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentAdres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMiejsceWystawieniaDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataOperacjiGospodarczej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentTytul)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupKsiegowanieKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroupKsiegowanieKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupTabKsiegowosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemTypOperacjiGospodarczej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKsiegujNaPozycji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNiePodlegaKsiegowaniu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNieOdliczajVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupTabKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemStatusKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerRefSesjiKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerRefDokKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupAdnotacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentWystawil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentOdebral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemPrzyczynaKorekty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemOznaczenieFaktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemOdwrotneObciazenie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAdnotacjaPrawna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZwolnienieVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemProceduraMarzy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMetodaKasowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemSamofakturowanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataWystawieniaDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentKorygowanyNumer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupPlatnosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemFormaPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemTerminPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZaplaconoKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZaplacono)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataZaplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerZewnetrzny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznySuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznyNumer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznyPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemLiczOdBruttoNetto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroupPodmioty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupNabywca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentTyp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleLabelItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleLabelItemKontrahentIdentyfikatorPodatkowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentRola)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentPozycjaList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).BeginInit();
            SuspendLayout();
            //
            // layoutControlMain
            //
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(textEditNumerRefDokKSeF);
            layoutControlMain.Controls.Add(textEditNumerRefSesjiKSeF);
            layoutControlMain.Controls.Add(lookUpEditStatusKSeF);
            layoutControlMain.Controls.Add(lookUpEditKontrahentaRola);
            layoutControlMain.Controls.Add(checkEditNieOdliczajVAT);
            layoutControlMain.Controls.Add(toggleSwitchLiczOdBrutto);
            layoutControlMain.Controls.Add(textEditNumerKSeF);
            layoutControlMain.Controls.Add(checkButtonKontrahentNipTypI);
            layoutControlMain.Controls.Add(toggleSwitchKontrahentTyp);
            layoutControlMain.Controls.Add(textEditKontrahentNazwisko);
            layoutControlMain.Controls.Add(textEditKontrahentImie);
            layoutControlMain.Controls.Add(checkEditZwolnienieVAT);
            layoutControlMain.Controls.Add(lookUpEditProceduraMarzy);
            layoutControlMain.Controls.Add(checkEditSamofakturowanie);
            layoutControlMain.Controls.Add(checkEditOdwrotneObciazenie);
            layoutControlMain.Controls.Add(dateEditDataZaplaty);
            layoutControlMain.Controls.Add(xtraUserControlAtrybutyEncjiList1);
            layoutControlMain.Controls.Add(checkEditMPP);
            layoutControlMain.Controls.Add(checkEditMetodaKasowa);
            layoutControlMain.Controls.Add(lookUpEditKsiegujNaPozycji);
            layoutControlMain.Controls.Add(checkEditNiePodlegaKsiegowaniu);
            layoutControlMain.Controls.Add(checkButtonKontrahentNipTypP);
            layoutControlMain.Controls.Add(checkButtonKontrahentNipTypR);
            layoutControlMain.Controls.Add(checkButtonKontrahentNipTypN);
            layoutControlMain.Controls.Add(lookUpEditKontrahentNIPEU);
            layoutControlMain.Controls.Add(textEditKontrahentIdentyfikatorPodatkowy);
            layoutControlMain.Controls.Add(popupContainerControlKontrahentAdres);
            layoutControlMain.Controls.Add(textEditDokumentKorygowanyNumer);
            layoutControlMain.Controls.Add(textEditPrzyczynaKorekty);
            layoutControlMain.Controls.Add(lookUpEditOznaczenieFaktury);
            layoutControlMain.Controls.Add(lookUpEditFormaPlatnosci);
            layoutControlMain.Controls.Add(checkEditZaplacono);
            layoutControlMain.Controls.Add(spinEditZaplaconoKwota);
            layoutControlMain.Controls.Add(dateEditTerminPlatnosci);
            layoutControlMain.Controls.Add(lookUpEditTypOperacjiGospodarczej);
            layoutControlMain.Controls.Add(xtraUserControlDokumentPozycjaList1);
            layoutControlMain.Controls.Add(memoEditUwagi);
            layoutControlMain.Controls.Add(textEditWystawil);
            layoutControlMain.Controls.Add(textEditOdebral);
            layoutControlMain.Controls.Add(xtraUserControlKontrahentChooser1);
            layoutControlMain.Controls.Add(textEditNumerZewnetrzny);
            layoutControlMain.Controls.Add(labelControlDokumentTytul);
            layoutControlMain.Controls.Add(textEditNumerWewnetrznySuffix);
            layoutControlMain.Controls.Add(textEditNumerWewnetrznyNumer);
            layoutControlMain.Controls.Add(textEditNumerWewnetrznyPrefix);
            layoutControlMain.Controls.Add(textEditMiejsceWystawieniaDokumentu);
            layoutControlMain.Controls.Add(dateEditDataWystawieniaDokumentu);
            layoutControlMain.Controls.Add(dateEditDataOperacjiGospodarczej);
            layoutControlMain.Controls.Add(comboEditAdnotacjaPrawna);
            layoutControlMain.Controls.Add(textEditKontrahentAdres);
            layoutControlMain.Controls.Add(textEditKontrahentNazwa);
            layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(991, 700);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControl1";
            //
            // textEditNumerRefDokKSeF
            //
            textEditNumerRefDokKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerRefDokKSeF", true));
            textEditNumerRefDokKSeF.Location = new System.Drawing.Point(660, 611);
            textEditNumerRefDokKSeF.Name = "textEditNumerRefDokKSeF";
            textEditNumerRefDokKSeF.Size = new System.Drawing.Size(249, 22);
            textEditNumerRefDokKSeF.StyleController = layoutControlMain;
            textEditNumerRefDokKSeF.TabIndex = 62;
            //
            // bindingSourceDokumentDetails
            //
            bindingSourceDokumentDetails.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.DokumentDetails);
            //
            // textEditNumerRefSesjiKSeF
            //
            textEditNumerRefSesjiKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerRefSesjiKSeF", true));
            textEditNumerRefSesjiKSeF.Location = new System.Drawing.Point(179, 611);
            textEditNumerRefSesjiKSeF.Name = "textEditNumerRefSesjiKSeF";
            textEditNumerRefSesjiKSeF.Size = new System.Drawing.Size(288, 22);
            textEditNumerRefSesjiKSeF.StyleController = layoutControlMain;
            textEditNumerRefSesjiKSeF.TabIndex = 61;
            //
            // lookUpEditStatusKSeF
            //
            lookUpEditStatusKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "StatusKSeF", true));
            lookUpEditStatusKSeF.Location = new System.Drawing.Point(105, 583);
            lookUpEditStatusKSeF.Name = "lookUpEditStatusKSeF";
            lookUpEditStatusKSeF.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditStatusKSeF.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Status KSeF", 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default) });
            lookUpEditStatusKSeF.Properties.NullText = "";
            lookUpEditStatusKSeF.Size = new System.Drawing.Size(362, 22);
            lookUpEditStatusKSeF.StyleController = layoutControlMain;
            lookUpEditStatusKSeF.TabIndex = 60;
            //
            // lookUpEditKontrahentaRola
            //
            lookUpEditKontrahentaRola.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentRola", true));
            lookUpEditKontrahentaRola.EditValue = "";
            lookUpEditKontrahentaRola.Location = new System.Drawing.Point(208, 131);
            lookUpEditKontrahentaRola.Name = "lookUpEditKontrahentaRola";
            lookUpEditKontrahentaRola.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            lookUpEditKontrahentaRola.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditKontrahentaRola.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Rola podmiotu") });
            lookUpEditKontrahentaRola.Properties.NullText = "Wybierz z listy";
            lookUpEditKontrahentaRola.Size = new System.Drawing.Size(306, 22);
            lookUpEditKontrahentaRola.StyleController = layoutControlMain;
            lookUpEditKontrahentaRola.TabIndex = 58;
            //
            // checkEditNieOdliczajVAT
            //
            checkEditNieOdliczajVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NieOdliczajVAT", true));
            checkEditNieOdliczajVAT.Location = new System.Drawing.Point(794, 583);
            checkEditNieOdliczajVAT.Name = "checkEditNieOdliczajVAT";
            checkEditNieOdliczajVAT.Properties.Caption = "Nie odliczaj VAT";
            checkEditNieOdliczajVAT.Size = new System.Drawing.Size(115, 20);
            checkEditNieOdliczajVAT.StyleController = layoutControlMain;
            checkEditNieOdliczajVAT.TabIndex = 57;
            //
            // toggleSwitchLiczOdBrutto
            //
            toggleSwitchLiczOdBrutto.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "LiczOdCenBrutto", true));
            toggleSwitchLiczOdBrutto.Location = new System.Drawing.Point(158, 16);
            toggleSwitchLiczOdBrutto.Name = "toggleSwitchLiczOdBrutto";
            toggleSwitchLiczOdBrutto.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            toggleSwitchLiczOdBrutto.Properties.OffText = "w cenach netto";
            toggleSwitchLiczOdBrutto.Properties.OnText = "w cenach brutto";
            toggleSwitchLiczOdBrutto.Size = new System.Drawing.Size(175, 26);
            toggleSwitchLiczOdBrutto.StyleController = layoutControlMain;
            toggleSwitchLiczOdBrutto.TabIndex = 56;
            toggleSwitchLiczOdBrutto.EditValueChanged += new System.EventHandler(toggleSwitchLiczOdBrutto_EditValueChanged);
            //
            // textEditNumerKSeF
            //
            textEditNumerKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerKSeF", true));
            textEditNumerKSeF.Location = new System.Drawing.Point(549, 583);
            textEditNumerKSeF.Name = "textEditNumerKSeF";
            textEditNumerKSeF.Size = new System.Drawing.Size(360, 22);
            textEditNumerKSeF.StyleController = layoutControlMain;
            textEditNumerKSeF.TabIndex = 55;
            //
            // checkButtonKontrahentNipTypI
            //
            checkButtonKontrahentNipTypI.GroupIndex = 1;
            checkButtonKontrahentNipTypI.Location = new System.Drawing.Point(408, 201);
            checkButtonKontrahentNipTypI.Name = "checkButtonKontrahentNipTypI";
            checkButtonKontrahentNipTypI.Size = new System.Drawing.Size(27, 27);
            checkButtonKontrahentNipTypI.StyleController = layoutControlMain;
            checkButtonKontrahentNipTypI.TabIndex = 54;
            checkButtonKontrahentNipTypI.TabStop = false;
            checkButtonKontrahentNipTypI.Tag = "I";
            checkButtonKontrahentNipTypI.Text = "I";
            checkButtonKontrahentNipTypI.ToolTip = "Inny identyfikator podatkowy";
            checkButtonKontrahentNipTypI.CheckedChanged += new System.EventHandler(checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged);
            //
            // toggleSwitchKontrahentTyp
            //
            toggleSwitchKontrahentTyp.Location = new System.Drawing.Point(520, 131);
            toggleSwitchKontrahentTyp.Name = "toggleSwitchKontrahentTyp";
            toggleSwitchKontrahentTyp.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            toggleSwitchKontrahentTyp.Properties.OffText = "Podmiot to firma";
            toggleSwitchKontrahentTyp.Properties.OnText = "Podmiot to osoba fiz.";
            toggleSwitchKontrahentTyp.Properties.ValueOff = "PG";
            toggleSwitchKontrahentTyp.Properties.ValueOn = "OF";
            toggleSwitchKontrahentTyp.Size = new System.Drawing.Size(260, 26);
            toggleSwitchKontrahentTyp.StyleController = layoutControlMain;
            toggleSwitchKontrahentTyp.TabIndex = 53;
            toggleSwitchKontrahentTyp.Toggled += new System.EventHandler(toggleSwitchKontrahentTyp_Toggled);
            //
            // textEditKontrahentNazwisko
            //
            textEditKontrahentNazwisko.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentNazwisko", true));
            textEditKontrahentNazwisko.Location = new System.Drawing.Point(825, 163);
            textEditKontrahentNazwisko.Name = "textEditKontrahentNazwisko";
            textEditKontrahentNazwisko.Size = new System.Drawing.Size(145, 22);
            textEditKontrahentNazwisko.StyleController = layoutControlMain;
            textEditKontrahentNazwisko.TabIndex = 52;
            textEditKontrahentNazwisko.ToolTip = "Nazwisko";
            textEditKontrahentNazwisko.EditValueChanged += new System.EventHandler(textEditKontrahentNazwisko_EditValueChanged);
            //
            // textEditKontrahentImie
            //
            textEditKontrahentImie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentImie", true));
            textEditKontrahentImie.Location = new System.Drawing.Point(710, 163);
            textEditKontrahentImie.Name = "textEditKontrahentImie";
            textEditKontrahentImie.Size = new System.Drawing.Size(109, 22);
            textEditKontrahentImie.StyleController = layoutControlMain;
            textEditKontrahentImie.TabIndex = 51;
            textEditKontrahentImie.ToolTip = "Imię";
            textEditKontrahentImie.EditValueChanged += new System.EventHandler(textEditKontrahentImie_EditValueChanged);
            //
            // checkEditZwolnienieVAT
            //
            checkEditZwolnienieVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "ZwolnienieVAT", true));
            checkEditZwolnienieVAT.Location = new System.Drawing.Point(16, 507);
            checkEditZwolnienieVAT.Name = "checkEditZwolnienieVAT";
            checkEditZwolnienieVAT.Properties.Caption = "Zwolnienie z VAT";
            checkEditZwolnienieVAT.Size = new System.Drawing.Size(100, 20);
            checkEditZwolnienieVAT.StyleController = layoutControlMain;
            checkEditZwolnienieVAT.TabIndex = 47;
            //
            // lookUpEditProceduraMarzy
            //
            lookUpEditProceduraMarzy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "ProceduraMarzy", true));
            lookUpEditProceduraMarzy.Location = new System.Drawing.Point(16, 550);
            lookUpEditProceduraMarzy.Name = "lookUpEditProceduraMarzy";
            lookUpEditProceduraMarzy.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditProceduraMarzy.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Procedura marży", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default) });
            lookUpEditProceduraMarzy.Properties.NullText = "";
            lookUpEditProceduraMarzy.Size = new System.Drawing.Size(273, 22);
            lookUpEditProceduraMarzy.StyleController = layoutControlMain;
            lookUpEditProceduraMarzy.TabIndex = 46;
            lookUpEditProceduraMarzy.EditValueChanged += new System.EventHandler(lookUpEditProceduraMarzy_EditValueChanged);
            //
            // checkEditSamofakturowanie
            //
            checkEditSamofakturowanie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "Samofakturowanie", true));
            checkEditSamofakturowanie.Enabled = false;
            checkEditSamofakturowanie.Location = new System.Drawing.Point(295, 600);
            checkEditSamofakturowanie.Name = "checkEditSamofakturowanie";
            checkEditSamofakturowanie.Properties.Caption = "Samofakturowanie";
            checkEditSamofakturowanie.Size = new System.Drawing.Size(109, 20);
            checkEditSamofakturowanie.StyleController = layoutControlMain;
            checkEditSamofakturowanie.TabIndex = 45;
            checkEditSamofakturowanie.ToolTip = "Samofakturowanie";
            //
            // checkEditOdwrotneObciazenie
            //
            checkEditOdwrotneObciazenie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "OdwrotneObciazenie", true));
            checkEditOdwrotneObciazenie.Location = new System.Drawing.Point(295, 577);
            checkEditOdwrotneObciazenie.Name = "checkEditOdwrotneObciazenie";
            checkEditOdwrotneObciazenie.Properties.Caption = "OO";
            checkEditOdwrotneObciazenie.Size = new System.Drawing.Size(109, 20);
            checkEditOdwrotneObciazenie.StyleController = layoutControlMain;
            checkEditOdwrotneObciazenie.TabIndex = 44;
            checkEditOdwrotneObciazenie.ToolTip = "Odwrotne obciążenie";
            //
            // dateEditDataZaplaty
            //
            dateEditDataZaplaty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "DataZaplaty", true));
            dateEditDataZaplaty.EditValue = null;
            dateEditDataZaplaty.Location = new System.Drawing.Point(777, 647);
            dateEditDataZaplaty.Name = "dateEditDataZaplaty";
            dateEditDataZaplaty.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditDataZaplaty.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            dateEditDataZaplaty.Size = new System.Drawing.Size(183, 22);
            dateEditDataZaplaty.StyleController = layoutControlMain;
            dateEditDataZaplaty.TabIndex = 43;
            //
            // xtraUserControlAtrybutyEncjiList1
            //
            xtraUserControlAtrybutyEncjiList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xtraUserControlAtrybutyEncjiList1.Location = new System.Drawing.Point(16, 575);
            xtraUserControlAtrybutyEncjiList1.MinimumSize = new System.Drawing.Size(0, 140);
            xtraUserControlAtrybutyEncjiList1.Name = "xtraUserControlAtrybutyEncjiList1";
            xtraUserControlAtrybutyEncjiList1.Size = new System.Drawing.Size(812, 140);
            xtraUserControlAtrybutyEncjiList1.TabIndex = 42;
            //
            // checkEditMPP
            //
            checkEditMPP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "MPP", true));
            checkEditMPP.Location = new System.Drawing.Point(295, 554);
            checkEditMPP.Name = "checkEditMPP";
            checkEditMPP.Properties.Caption = "MPP";
            checkEditMPP.Size = new System.Drawing.Size(109, 20);
            checkEditMPP.StyleController = layoutControlMain;
            checkEditMPP.TabIndex = 41;
            checkEditMPP.ToolTip = "Mechanizm płatności podzielonej";
            //
            // checkEditMetodaKasowa
            //
            checkEditMetodaKasowa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "MetodaKasowa", true));
            checkEditMetodaKasowa.Location = new System.Drawing.Point(295, 531);
            checkEditMetodaKasowa.Name = "checkEditMetodaKasowa";
            checkEditMetodaKasowa.Properties.Caption = "Metoda kasowa";
            checkEditMetodaKasowa.Size = new System.Drawing.Size(109, 20);
            checkEditMetodaKasowa.StyleController = layoutControlMain;
            checkEditMetodaKasowa.TabIndex = 40;
            checkEditMetodaKasowa.ToolTip = "Metoda kasowa";
            //
            // lookUpEditKsiegujNaPozycji
            //
            lookUpEditKsiegujNaPozycji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KsiegujNaPozycji", true));
            lookUpEditKsiegujNaPozycji.Location = new System.Drawing.Point(507, 583);
            lookUpEditKsiegujNaPozycji.Name = "lookUpEditKsiegujNaPozycji";
            lookUpEditKsiegujNaPozycji.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditKsiegujNaPozycji.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Kolumna KPIR") });
            lookUpEditKsiegujNaPozycji.Properties.NullText = "";
            lookUpEditKsiegujNaPozycji.Size = new System.Drawing.Size(112, 22);
            lookUpEditKsiegujNaPozycji.StyleController = layoutControlMain;
            lookUpEditKsiegujNaPozycji.TabIndex = 39;
            //
            // checkEditNiePodlegaKsiegowaniu
            //
            checkEditNiePodlegaKsiegowaniu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NiePodlegaKsiegowaniu", true));
            checkEditNiePodlegaKsiegowaniu.Location = new System.Drawing.Point(625, 583);
            checkEditNiePodlegaKsiegowaniu.Name = "checkEditNiePodlegaKsiegowaniu";
            checkEditNiePodlegaKsiegowaniu.Properties.Caption = "Nie podlega księgowaniu";
            checkEditNiePodlegaKsiegowaniu.Size = new System.Drawing.Size(163, 20);
            checkEditNiePodlegaKsiegowaniu.StyleController = layoutControlMain;
            checkEditNiePodlegaKsiegowaniu.TabIndex = 38;
            checkEditNiePodlegaKsiegowaniu.CheckedChanged += new System.EventHandler(checkEditNiePodlegaKsiegowaniu_CheckedChanged);
            //
            // checkButtonKontrahentNipTypP
            //
            checkButtonKontrahentNipTypP.GroupIndex = 1;
            checkButtonKontrahentNipTypP.Location = new System.Drawing.Point(475, 201);
            checkButtonKontrahentNipTypP.Name = "checkButtonKontrahentNipTypP";
            checkButtonKontrahentNipTypP.Size = new System.Drawing.Size(27, 27);
            checkButtonKontrahentNipTypP.StyleController = layoutControlMain;
            checkButtonKontrahentNipTypP.TabIndex = 37;
            checkButtonKontrahentNipTypP.TabStop = false;
            checkButtonKontrahentNipTypP.Tag = "P";
            checkButtonKontrahentNipTypP.Text = "P";
            checkButtonKontrahentNipTypP.ToolTip = "PESEL (brak NIP)";
            checkButtonKontrahentNipTypP.CheckedChanged += new System.EventHandler(checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged);
            //
            // checkButtonKontrahentNipTypR
            //
            checkButtonKontrahentNipTypR.GroupIndex = 1;
            checkButtonKontrahentNipTypR.Location = new System.Drawing.Point(441, 201);
            checkButtonKontrahentNipTypR.Name = "checkButtonKontrahentNipTypR";
            checkButtonKontrahentNipTypR.Size = new System.Drawing.Size(28, 27);
            checkButtonKontrahentNipTypR.StyleController = layoutControlMain;
            checkButtonKontrahentNipTypR.TabIndex = 36;
            checkButtonKontrahentNipTypR.TabStop = false;
            checkButtonKontrahentNipTypR.Tag = "R";
            checkButtonKontrahentNipTypR.Text = "R";
            checkButtonKontrahentNipTypR.ToolTip = "REGON (brak NIP)";
            checkButtonKontrahentNipTypR.CheckedChanged += new System.EventHandler(checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged);
            //
            // checkButtonKontrahentNipTypN
            //
            checkButtonKontrahentNipTypN.GroupIndex = 1;
            checkButtonKontrahentNipTypN.Location = new System.Drawing.Point(375, 201);
            checkButtonKontrahentNipTypN.Name = "checkButtonKontrahentNipTypN";
            checkButtonKontrahentNipTypN.Size = new System.Drawing.Size(27, 27);
            checkButtonKontrahentNipTypN.StyleController = layoutControlMain;
            checkButtonKontrahentNipTypN.TabIndex = 35;
            checkButtonKontrahentNipTypN.TabStop = false;
            checkButtonKontrahentNipTypN.Tag = "N";
            checkButtonKontrahentNipTypN.Text = "N";
            checkButtonKontrahentNipTypN.ToolTip = "Identyfikator podatkowy NIP / NIP EU";
            checkButtonKontrahentNipTypN.CheckedChanged += new System.EventHandler(checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged);
            //
            // lookUpEditKontrahentNIPEU
            //
            lookUpEditKontrahentNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentNipEU", true));
            lookUpEditKontrahentNIPEU.Location = new System.Drawing.Point(211, 201);
            lookUpEditKontrahentNIPEU.Name = "lookUpEditKontrahentNIPEU";
            lookUpEditKontrahentNIPEU.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditKontrahentNIPEU.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Kod", "Kod"), new LookUpColumnInfo("Wartosc", "Kraj") });
            lookUpEditKontrahentNIPEU.Properties.NullText = "";
            lookUpEditKontrahentNIPEU.Size = new System.Drawing.Size(56, 22);
            lookUpEditKontrahentNIPEU.StyleController = layoutControlMain;
            lookUpEditKontrahentNIPEU.TabIndex = 34;
            //
            // textEditKontrahentIdentyfikatorPodatkowy
            //
            textEditKontrahentIdentyfikatorPodatkowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentNip", true));
            textEditKontrahentIdentyfikatorPodatkowy.Location = new System.Drawing.Point(273, 201);
            textEditKontrahentIdentyfikatorPodatkowy.Name = "textEditKontrahentIdentyfikatorPodatkowy";
            textEditKontrahentIdentyfikatorPodatkowy.Size = new System.Drawing.Size(96, 22);
            textEditKontrahentIdentyfikatorPodatkowy.StyleController = layoutControlMain;
            textEditKontrahentIdentyfikatorPodatkowy.TabIndex = 33;
            textEditKontrahentIdentyfikatorPodatkowy.ToolTip = "Identyfikator podatkowy";
            //
            // popupContainerControlKontrahentAdres
            //
            popupContainerControlKontrahentAdres.Controls.Add(xtraUserControlKontrahentAdres);
            popupContainerControlKontrahentAdres.Location = new System.Drawing.Point(612, 247);
            popupContainerControlKontrahentAdres.Name = "popupContainerControlKontrahentAdres";
            popupContainerControlKontrahentAdres.Size = new System.Drawing.Size(347, 189);
            popupContainerControlKontrahentAdres.TabIndex = 32;
            //
            // xtraUserControlKontrahentAdres
            //
            xtraUserControlKontrahentAdres.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraUserControlKontrahentAdres.Item = null;
            xtraUserControlKontrahentAdres.Location = new System.Drawing.Point(0, 0);
            xtraUserControlKontrahentAdres.Name = "xtraUserControlKontrahentAdres";
            xtraUserControlKontrahentAdres.Size = new System.Drawing.Size(347, 189);
            xtraUserControlKontrahentAdres.TabIndex = 0;
            //
            // textEditDokumentKorygowanyNumer
            //
            textEditDokumentKorygowanyNumer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "DokumentKorygowanyNumer", true));
            textEditDokumentKorygowanyNumer.Location = new System.Drawing.Point(486, 70);
            textEditDokumentKorygowanyNumer.Name = "textEditDokumentKorygowanyNumer";
            textEditDokumentKorygowanyNumer.Size = new System.Drawing.Size(92, 22);
            textEditDokumentKorygowanyNumer.StyleController = layoutControlMain;
            textEditDokumentKorygowanyNumer.TabIndex = 30;
            //
            // textEditPrzyczynaKorekty
            //
            textEditPrzyczynaKorekty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "PrzyczynaKorekty", true));
            textEditPrzyczynaKorekty.Location = new System.Drawing.Point(16, 642);
            textEditPrzyczynaKorekty.Name = "textEditPrzyczynaKorekty";
            textEditPrzyczynaKorekty.Size = new System.Drawing.Size(388, 22);
            textEditPrzyczynaKorekty.StyleController = layoutControlMain;
            textEditPrzyczynaKorekty.TabIndex = 29;
            //
            // lookUpEditOznaczenieFaktury
            //
            lookUpEditOznaczenieFaktury.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "OznaczenieFakturyId", true));
            lookUpEditOznaczenieFaktury.Location = new System.Drawing.Point(16, 590);
            lookUpEditOznaczenieFaktury.Name = "lookUpEditOznaczenieFaktury";
            lookUpEditOznaczenieFaktury.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditOznaczenieFaktury.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Oznaczenie na fakturze", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default) });
            lookUpEditOznaczenieFaktury.Properties.NullText = "";
            lookUpEditOznaczenieFaktury.Size = new System.Drawing.Size(273, 22);
            lookUpEditOznaczenieFaktury.StyleController = layoutControlMain;
            lookUpEditOznaczenieFaktury.TabIndex = 28;
            lookUpEditOznaczenieFaktury.EditValueChanged += new System.EventHandler(lookUpEditOznaczenieFaktury_EditValueChanged);
            //
            // lookUpEditFormaPlatnosci
            //
            lookUpEditFormaPlatnosci.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "FormaPlatnosciId", true));
            lookUpEditFormaPlatnosci.Location = new System.Drawing.Point(128, 647);
            lookUpEditFormaPlatnosci.Name = "lookUpEditFormaPlatnosci";
            lookUpEditFormaPlatnosci.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditFormaPlatnosci.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Forma płatności") });
            lookUpEditFormaPlatnosci.Properties.NullText = "Wybierz z listy ";
            lookUpEditFormaPlatnosci.Size = new System.Drawing.Size(101, 22);
            lookUpEditFormaPlatnosci.StyleController = layoutControlMain;
            lookUpEditFormaPlatnosci.TabIndex = 24;
            //
            // checkEditZaplacono
            //
            checkEditZaplacono.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "Zaplacono", true));
            checkEditZaplacono.Location = new System.Drawing.Point(605, 647);
            checkEditZaplacono.Name = "checkEditZaplacono";
            checkEditZaplacono.Properties.Caption = "Opłacono";
            checkEditZaplacono.Size = new System.Drawing.Size(90, 20);
            checkEditZaplacono.StyleController = layoutControlMain;
            checkEditZaplacono.TabIndex = 23;
            checkEditZaplacono.CheckedChanged += new System.EventHandler(checkEditZaplacono_CheckedChanged);
            //
            // spinEditZaplaconoKwota
            //
            spinEditZaplaconoKwota.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "ZaplaconoKwota", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            spinEditZaplaconoKwota.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditZaplaconoKwota.Location = new System.Drawing.Point(525, 647);
            spinEditZaplaconoKwota.Name = "spinEditZaplaconoKwota";
            spinEditZaplaconoKwota.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            spinEditZaplaconoKwota.Properties.DisplayFormat.FormatString = "N2";
            spinEditZaplaconoKwota.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spinEditZaplaconoKwota.Properties.EditFormat.FormatString = "N2";
            spinEditZaplaconoKwota.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spinEditZaplaconoKwota.Size = new System.Drawing.Size(74, 22);
            spinEditZaplaconoKwota.StyleController = layoutControlMain;
            spinEditZaplaconoKwota.TabIndex = 22;
            //
            // dateEditTerminPlatnosci
            //
            dateEditTerminPlatnosci.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "TerminPlatnosci", true));
            dateEditTerminPlatnosci.EditValue = null;
            dateEditTerminPlatnosci.Location = new System.Drawing.Point(336, 647);
            dateEditTerminPlatnosci.Name = "dateEditTerminPlatnosci";
            dateEditTerminPlatnosci.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditTerminPlatnosci.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            dateEditTerminPlatnosci.Size = new System.Drawing.Size(101, 22);
            dateEditTerminPlatnosci.StyleController = layoutControlMain;
            dateEditTerminPlatnosci.TabIndex = 21;
            //
            // lookUpEditTypOperacjiGospodarczej
            //
            lookUpEditTypOperacjiGospodarczej.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "RodzajOperacjiGospodarczejId", true));
            lookUpEditTypOperacjiGospodarczej.Location = new System.Drawing.Point(205, 583);
            lookUpEditTypOperacjiGospodarczej.Name = "lookUpEditTypOperacjiGospodarczej";
            lookUpEditTypOperacjiGospodarczej.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lookUpEditTypOperacjiGospodarczej.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditTypOperacjiGospodarczej.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Wartosc", "Nazwa") });
            lookUpEditTypOperacjiGospodarczej.Properties.NullText = "";
            lookUpEditTypOperacjiGospodarczej.Size = new System.Drawing.Size(203, 22);
            lookUpEditTypOperacjiGospodarczej.StyleController = layoutControlMain;
            lookUpEditTypOperacjiGospodarczej.TabIndex = 20;
            //
            // xtraUserControlDokumentPozycjaList1
            //
            xtraUserControlDokumentPozycjaList1.Location = new System.Drawing.Point(16, 262);
            xtraUserControlDokumentPozycjaList1.MinimumSize = new System.Drawing.Size(0, 180);
            xtraUserControlDokumentPozycjaList1.Name = "xtraUserControlDokumentPozycjaList1";
            xtraUserControlDokumentPozycjaList1.Size = new System.Drawing.Size(959, 239);
            xtraUserControlDokumentPozycjaList1.TabIndex = 19;
            //
            // memoEditUwagi
            //
            memoEditUwagi.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "Uwagi", true));
            memoEditUwagi.Location = new System.Drawing.Point(410, 550);
            memoEditUwagi.Name = "memoEditUwagi";
            memoEditUwagi.Size = new System.Drawing.Size(412, 107);
            memoEditUwagi.StyleController = layoutControlMain;
            memoEditUwagi.TabIndex = 18;
            //
            // textEditWystawil
            //
            textEditWystawil.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "Wystawil", true));
            textEditWystawil.Location = new System.Drawing.Point(16, 682);
            textEditWystawil.Name = "textEditWystawil";
            textEditWystawil.Size = new System.Drawing.Size(388, 22);
            textEditWystawil.StyleController = layoutControlMain;
            textEditWystawil.TabIndex = 17;
            //
            // textEditOdebral
            //
            textEditOdebral.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "Odebral", true));
            textEditOdebral.Location = new System.Drawing.Point(410, 682);
            textEditOdebral.Name = "textEditOdebral";
            textEditOdebral.Size = new System.Drawing.Size(412, 22);
            textEditOdebral.StyleController = layoutControlMain;
            textEditOdebral.TabIndex = 16;
            //
            // xtraUserControlKontrahentChooser1
            //
            xtraUserControlKontrahentChooser1.AddButtonShown = true;
            xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(208, 163);
            xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            xtraUserControlKontrahentChooser1.SelectedItem = null;
            xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(306, 32);
            xtraUserControlKontrahentChooser1.TabIndex = 12;
            //
            // textEditNumerZewnetrzny
            //
            textEditNumerZewnetrzny.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerZewnetrzny", true));
            textEditNumerZewnetrzny.Location = new System.Drawing.Point(203, 70);
            textEditNumerZewnetrzny.Name = "textEditNumerZewnetrzny";
            textEditNumerZewnetrzny.Size = new System.Drawing.Size(90, 22);
            textEditNumerZewnetrzny.StyleController = layoutControlMain;
            textEditNumerZewnetrzny.TabIndex = 11;
            //
            // labelControlDokumentTytul
            //
            labelControlDokumentTytul.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelControlDokumentTytul.Appearance.Options.UseFont = true;
            labelControlDokumentTytul.Location = new System.Drawing.Point(13, 13);
            labelControlDokumentTytul.Name = "labelControlDokumentTytul";
            labelControlDokumentTytul.Size = new System.Drawing.Size(100, 23);
            labelControlDokumentTytul.StyleController = layoutControlMain;
            labelControlDokumentTytul.TabIndex = 10;
            labelControlDokumentTytul.Text = "DOKUMENT";
            //
            // textEditNumerWewnetrznySuffix
            //
            textEditNumerWewnetrznySuffix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerWewnetrznySuffix", true));
            textEditNumerWewnetrznySuffix.Location = new System.Drawing.Point(897, 16);
            textEditNumerWewnetrznySuffix.Name = "textEditNumerWewnetrznySuffix";
            textEditNumerWewnetrznySuffix.Size = new System.Drawing.Size(78, 22);
            textEditNumerWewnetrznySuffix.StyleController = layoutControlMain;
            textEditNumerWewnetrznySuffix.TabIndex = 9;
            textEditNumerWewnetrznySuffix.ToolTip = "Sufiks";
            //
            // textEditNumerWewnetrznyNumer
            //
            textEditNumerWewnetrznyNumer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerWewnetrznyNumer", true));
            textEditNumerWewnetrznyNumer.EditValue = "";
            textEditNumerWewnetrznyNumer.Location = new System.Drawing.Point(825, 16);
            textEditNumerWewnetrznyNumer.Name = "textEditNumerWewnetrznyNumer";
            textEditNumerWewnetrznyNumer.Size = new System.Drawing.Size(66, 22);
            textEditNumerWewnetrznyNumer.StyleController = layoutControlMain;
            textEditNumerWewnetrznyNumer.TabIndex = 8;
            textEditNumerWewnetrznyNumer.ToolTip = "Numer kolejny";
            //
            // textEditNumerWewnetrznyPrefix
            //
            textEditNumerWewnetrznyPrefix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "NumerWewnetrznyPrefix", true));
            textEditNumerWewnetrznyPrefix.Location = new System.Drawing.Point(737, 16);
            textEditNumerWewnetrznyPrefix.Name = "textEditNumerWewnetrznyPrefix";
            textEditNumerWewnetrznyPrefix.Size = new System.Drawing.Size(82, 22);
            textEditNumerWewnetrznyPrefix.StyleController = layoutControlMain;
            textEditNumerWewnetrznyPrefix.TabIndex = 7;
            textEditNumerWewnetrznyPrefix.ToolTip = "Prefix";
            //
            // textEditMiejsceWystawieniaDokumentu
            //
            textEditMiejsceWystawieniaDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "MiejsceWystawieniaDokumentu", true));
            textEditMiejsceWystawieniaDokumentu.Location = new System.Drawing.Point(771, 70);
            textEditMiejsceWystawieniaDokumentu.Name = "textEditMiejsceWystawieniaDokumentu";
            textEditMiejsceWystawieniaDokumentu.Size = new System.Drawing.Size(204, 22);
            textEditMiejsceWystawieniaDokumentu.StyleController = layoutControlMain;
            textEditMiejsceWystawieniaDokumentu.TabIndex = 6;
            //
            // dateEditDataWystawieniaDokumentu
            //
            dateEditDataWystawieniaDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "DataWystawieniaDokumentu", true));
            dateEditDataWystawieniaDokumentu.EditValue = null;
            dateEditDataWystawieniaDokumentu.Location = new System.Drawing.Point(771, 98);
            dateEditDataWystawieniaDokumentu.Name = "dateEditDataWystawieniaDokumentu";
            dateEditDataWystawieniaDokumentu.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            dateEditDataWystawieniaDokumentu.Size = new System.Drawing.Size(204, 22);
            dateEditDataWystawieniaDokumentu.StyleController = layoutControlMain;
            dateEditDataWystawieniaDokumentu.TabIndex = 5;
            //
            // dateEditDataOperacjiGospodarczej
            //
            dateEditDataOperacjiGospodarczej.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "DataOperacjiGospodarczej", true));
            dateEditDataOperacjiGospodarczej.EditValue = null;
            dateEditDataOperacjiGospodarczej.Location = new System.Drawing.Point(203, 98);
            dateEditDataOperacjiGospodarczej.Name = "dateEditDataOperacjiGospodarczej";
            dateEditDataOperacjiGospodarczej.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            dateEditDataOperacjiGospodarczej.Size = new System.Drawing.Size(90, 22);
            dateEditDataOperacjiGospodarczej.StyleController = layoutControlMain;
            dateEditDataOperacjiGospodarczej.TabIndex = 4;
            //
            // comboEditAdnotacjaPrawna
            //
            comboEditAdnotacjaPrawna.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "AdnotacjaPrawna", true));
            comboEditAdnotacjaPrawna.Location = new System.Drawing.Point(319, 507);
            comboEditAdnotacjaPrawna.Name = "comboEditAdnotacjaPrawna";
            comboEditAdnotacjaPrawna.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboEditAdnotacjaPrawna.Size = new System.Drawing.Size(503, 22);
            comboEditAdnotacjaPrawna.StyleController = layoutControlMain;
            comboEditAdnotacjaPrawna.TabIndex = 26;
            //
            // textEditKontrahentAdres
            //
            textEditKontrahentAdres.Location = new System.Drawing.Point(707, 219);
            textEditKontrahentAdres.Name = "textEditKontrahentAdres";
            textEditKontrahentAdres.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            textEditKontrahentAdres.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            textEditKontrahentAdres.Properties.PopupControl = popupContainerControlKontrahentAdres;
            textEditKontrahentAdres.Size = new System.Drawing.Size(263, 22);
            textEditKontrahentAdres.StyleController = layoutControlMain;
            textEditKontrahentAdres.TabIndex = 48;
            textEditKontrahentAdres.QueryResultValue += new QueryResultValueEventHandler(textEditKontrahentAdres_QueryResultValue);
            textEditKontrahentAdres.QueryDisplayText += new QueryDisplayTextEventHandler(textEditKontrahentAdres_QueryDisplayText);
            textEditKontrahentAdres.QueryCloseUp += new System.ComponentModel.CancelEventHandler(textEditKontarhentAdres_QueryCloseUp);
            textEditKontrahentAdres.QueryPopUp += new System.ComponentModel.CancelEventHandler(textEditKontarhentAdres_QueryPopUp);
            textEditKontrahentAdres.CloseUp += new CloseUpEventHandler(textEditKontrahentAdres_CloseUp);
            //
            // textEditKontrahentNazwa
            //
            textEditKontrahentNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSourceDokumentDetails, "KontrahentNazwa", true));
            textEditKontrahentNazwa.Location = new System.Drawing.Point(710, 191);
            textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            textEditKontrahentNazwa.Size = new System.Drawing.Size(260, 22);
            textEditKontrahentNazwa.StyleController = layoutControlMain;
            textEditKontrahentNazwa.TabIndex = 13;
            textEditKontrahentNazwa.ToolTip = "Imię nazwisko lub nazwa";
            //
            // layoutControlGroupMain
            //
            layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemMiejsceWystawieniaDokumentu,
                layoutControlItemDataOperacjiGospodarczej,
                layoutControlItemDokumentTytul,
                layoutControlGroupKsiegowanieKSeF,
                layoutControlGroupAdnotacje,
                layoutControlItemDataWystawieniaDokumentu,
                layoutControlItemDokumentKorygowanyNumer,
                layoutControlGroupPlatnosc,
                layoutControlItemNumerZewnetrzny,
                layoutControlGroupAtrybuty,
                emptySpaceItem5,
                layoutControlItemNumerWewnetrznySuffix,
                layoutControlItemNumerWewnetrznyNumer,
                layoutControlItemNumerWewnetrznyPrefix,
                emptySpaceItem1,
                layoutControlItemLiczOdBruttoNetto,
                emptySpaceItem8,
                tabbedControlGroupPodmioty,
                layoutControlItemDokumentPozycjaList,
                emptySpaceItem12});
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.Size = new System.Drawing.Size(991, 700);
            layoutControlGroupMain.TextVisible = false;
            //
            // layoutControlItemMiejsceWystawieniaDokumentu
            //
            layoutControlItemMiejsceWystawieniaDokumentu.Control = textEditMiejsceWystawieniaDokumentu;
            layoutControlItemMiejsceWystawieniaDokumentu.CustomizationFormText = "Miejsce wystawienia dokumentu";
            layoutControlItemMiejsceWystawieniaDokumentu.Location = new System.Drawing.Point(568, 54);
            layoutControlItemMiejsceWystawieniaDokumentu.Name = "layoutControlItemMiejsceWystawieniaDokumentu";
            layoutControlItemMiejsceWystawieniaDokumentu.Size = new System.Drawing.Size(397, 28);
            layoutControlItemMiejsceWystawieniaDokumentu.Text = "Miejsce wystawienia dokumentu";
            layoutControlItemMiejsceWystawieniaDokumentu.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemDataOperacjiGospodarczej
            //
            layoutControlItemDataOperacjiGospodarczej.Control = dateEditDataOperacjiGospodarczej;
            layoutControlItemDataOperacjiGospodarczej.CustomizationFormText = "Data operacji gospodarczej";
            layoutControlItemDataOperacjiGospodarczej.Location = new System.Drawing.Point(0, 82);
            layoutControlItemDataOperacjiGospodarczej.Name = "layoutControlItemDataOperacjiGospodarczej";
            layoutControlItemDataOperacjiGospodarczej.Size = new System.Drawing.Size(283, 28);
            layoutControlItemDataOperacjiGospodarczej.Text = "Data operacji gospodarczej";
            layoutControlItemDataOperacjiGospodarczej.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemDokumentTytul
            //
            layoutControlItemDokumentTytul.Control = labelControlDokumentTytul;
            layoutControlItemDokumentTytul.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemDokumentTytul.CustomizationFormText = "layoutControlItemDokumentTytul";
            layoutControlItemDokumentTytul.Location = new System.Drawing.Point(0, 0);
            layoutControlItemDokumentTytul.Name = "layoutControlItemDokumentTytul";
            layoutControlItemDokumentTytul.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            layoutControlItemDokumentTytul.Size = new System.Drawing.Size(100, 32);
            layoutControlItemDokumentTytul.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemDokumentTytul.TextVisible = false;
            //
            // layoutControlGroupKsiegowanieKSeF
            //
            layoutControlGroupKsiegowanieKSeF.CustomizationFormText = "Księgowanie / Rejestr VAT";
            layoutControlGroupKsiegowanieKSeF.ExpandButtonVisible = true;
            layoutControlGroupKsiegowanieKSeF.Expanded = false;
            layoutControlGroupKsiegowanieKSeF.ExpandOnDoubleClick = true;
            layoutControlGroupKsiegowanieKSeF.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            layoutControlGroupKsiegowanieKSeF.Items.AddRange(new BaseLayoutItem[] {
                tabbedControlGroupKsiegowanieKSeF});
            layoutControlGroupKsiegowanieKSeF.Location = new System.Drawing.Point(0, 525);
            layoutControlGroupKsiegowanieKSeF.Name = "layoutControlGroupKsiegowanieKSeF";
            layoutControlGroupKsiegowanieKSeF.Size = new System.Drawing.Size(965, 34);
            layoutControlGroupKsiegowanieKSeF.Text = "Księgowość / Rejestr VAT / KSeF";
            //
            // tabbedControlGroupKsiegowanieKSeF
            //
            tabbedControlGroupKsiegowanieKSeF.Location = new System.Drawing.Point(0, 0);
            tabbedControlGroupKsiegowanieKSeF.Name = "tabbedControlGroupKsiegowanieKSeF";
            tabbedControlGroupKsiegowanieKSeF.SelectedTabPage = layoutControlGroupTabKsiegowosc;
            tabbedControlGroupKsiegowanieKSeF.SelectedTabPageIndex = 0;
            tabbedControlGroupKsiegowanieKSeF.Size = new System.Drawing.Size(914, 113);
            tabbedControlGroupKsiegowanieKSeF.TabPages.AddRange(new BaseLayoutItem[] {
                layoutControlGroupTabKsiegowosc,
                layoutControlGroupTabKSeF});
            tabbedControlGroupKsiegowanieKSeF.Text = "Księgowość / Rejestr VAT / KseF";
            //
            // layoutControlGroupTabKsiegowosc
            //
            layoutControlGroupTabKsiegowosc.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemTypOperacjiGospodarczej,
                layoutControlItemKsiegujNaPozycji,
                layoutControlItemNiePodlegaKsiegowaniu,
                layoutControlItemNieOdliczajVAT});
            layoutControlGroupTabKsiegowosc.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupTabKsiegowosc.Name = "layoutControlGroupTabKsiegowosc";
            layoutControlGroupTabKsiegowosc.OptionsItemText.TextToControlDistance = 4;
            layoutControlGroupTabKsiegowosc.Size = new System.Drawing.Size(884, 56);
            layoutControlGroupTabKsiegowosc.Text = "Księgowość / Rejestr VAT";
            //
            // layoutControlItemTypOperacjiGospodarczej
            //
            layoutControlItemTypOperacjiGospodarczej.Control = lookUpEditTypOperacjiGospodarczej;
            layoutControlItemTypOperacjiGospodarczej.CustomizationFormText = "Rodzaj operacji gospodarczej";
            layoutControlItemTypOperacjiGospodarczej.Location = new System.Drawing.Point(0, 0);
            layoutControlItemTypOperacjiGospodarczej.Name = "layoutControlItemTypOperacjiGospodarczej";
            layoutControlItemTypOperacjiGospodarczej.Size = new System.Drawing.Size(383, 56);
            layoutControlItemTypOperacjiGospodarczej.Text = "Rodzaj operacji gospodarczej";
            layoutControlItemTypOperacjiGospodarczej.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemTypOperacjiGospodarczej.TextSize = new System.Drawing.Size(169, 16);
            layoutControlItemTypOperacjiGospodarczej.TextToControlDistance = 5;
            //
            // layoutControlItemKsiegujNaPozycji
            //
            layoutControlItemKsiegujNaPozycji.Control = lookUpEditKsiegujNaPozycji;
            layoutControlItemKsiegujNaPozycji.Location = new System.Drawing.Point(383, 0);
            layoutControlItemKsiegujNaPozycji.Name = "layoutControlItemKsiegujNaPozycji";
            layoutControlItemKsiegujNaPozycji.Size = new System.Drawing.Size(211, 56);
            layoutControlItemKsiegujNaPozycji.Text = "KPIR (kolumna)";
            layoutControlItemKsiegujNaPozycji.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemKsiegujNaPozycji.TextSize = new System.Drawing.Size(88, 16);
            layoutControlItemKsiegujNaPozycji.TextToControlDistance = 5;
            //
            // layoutControlItemNiePodlegaKsiegowaniu
            //
            layoutControlItemNiePodlegaKsiegowaniu.Control = checkEditNiePodlegaKsiegowaniu;
            layoutControlItemNiePodlegaKsiegowaniu.Location = new System.Drawing.Point(594, 0);
            layoutControlItemNiePodlegaKsiegowaniu.Name = "layoutControlItemNiePodlegaKsiegowaniu";
            layoutControlItemNiePodlegaKsiegowaniu.Size = new System.Drawing.Size(169, 56);
            layoutControlItemNiePodlegaKsiegowaniu.Text = "Nie podlega księgowaniu";
            layoutControlItemNiePodlegaKsiegowaniu.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemNiePodlegaKsiegowaniu.TextVisible = false;
            //
            // layoutControlItemNieOdliczajVAT
            //
            layoutControlItemNieOdliczajVAT.Control = checkEditNieOdliczajVAT;
            layoutControlItemNieOdliczajVAT.Location = new System.Drawing.Point(763, 0);
            layoutControlItemNieOdliczajVAT.Name = "layoutControlItemNieOdliczajVAT";
            layoutControlItemNieOdliczajVAT.Size = new System.Drawing.Size(121, 56);
            layoutControlItemNieOdliczajVAT.Text = "Nie odliczaj VAT";
            layoutControlItemNieOdliczajVAT.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemNieOdliczajVAT.TextVisible = false;
            //
            // layoutControlGroupTabKSeF
            //
            layoutControlGroupTabKSeF.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemNumerKSeF,
                layoutControlItemStatusKSeF,
                layoutControlItemNumerRefSesjiKSeF,
                layoutControlItemNumerRefDokKSeF});
            layoutControlGroupTabKSeF.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupTabKSeF.Name = "layoutControlGroupTabKSeF";
            layoutControlGroupTabKSeF.OptionsItemText.TextToControlDistance = 4;
            layoutControlGroupTabKSeF.Size = new System.Drawing.Size(884, 56);
            layoutControlGroupTabKSeF.Text = "KSeF - Krajowy System e-Faktur";
            layoutControlGroupTabKSeF.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // layoutControlItemNumerKSeF
            //
            layoutControlItemNumerKSeF.Control = textEditNumerKSeF;
            layoutControlItemNumerKSeF.Location = new System.Drawing.Point(442, 0);
            layoutControlItemNumerKSeF.Name = "layoutControlItemNumerKSeF";
            layoutControlItemNumerKSeF.Size = new System.Drawing.Size(442, 28);
            layoutControlItemNumerKSeF.Text = "Numer KSeF";
            layoutControlItemNumerKSeF.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemNumerKSeF.TextSize = new System.Drawing.Size(71, 16);
            layoutControlItemNumerKSeF.TextToControlDistance = 5;
            //
            // layoutControlItemStatusKSeF
            //
            layoutControlItemStatusKSeF.Control = lookUpEditStatusKSeF;
            layoutControlItemStatusKSeF.Location = new System.Drawing.Point(0, 0);
            layoutControlItemStatusKSeF.Name = "layoutControlItemStatusKSeF";
            layoutControlItemStatusKSeF.Size = new System.Drawing.Size(442, 28);
            layoutControlItemStatusKSeF.Text = "Status KSeF";
            layoutControlItemStatusKSeF.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemStatusKSeF.TextSize = new System.Drawing.Size(69, 16);
            layoutControlItemStatusKSeF.TextToControlDistance = 5;
            //
            // layoutControlItemNumerRefSesjiKSeF
            //
            layoutControlItemNumerRefSesjiKSeF.Control = textEditNumerRefSesjiKSeF;
            layoutControlItemNumerRefSesjiKSeF.Location = new System.Drawing.Point(0, 28);
            layoutControlItemNumerRefSesjiKSeF.Name = "layoutControlItemNumerRefSesjiKSeF";
            layoutControlItemNumerRefSesjiKSeF.Size = new System.Drawing.Size(442, 28);
            layoutControlItemNumerRefSesjiKSeF.Text = "Numer referencyjny sesji";
            layoutControlItemNumerRefSesjiKSeF.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemNumerRefSesjiKSeF.TextSize = new System.Drawing.Size(143, 16);
            layoutControlItemNumerRefSesjiKSeF.TextToControlDistance = 5;
            //
            // layoutControlItemNumerRefDokKSeF
            //
            layoutControlItemNumerRefDokKSeF.Control = textEditNumerRefDokKSeF;
            layoutControlItemNumerRefDokKSeF.Location = new System.Drawing.Point(442, 28);
            layoutControlItemNumerRefDokKSeF.Name = "layoutControlItemNumerRefDokKSeF";
            layoutControlItemNumerRefDokKSeF.Size = new System.Drawing.Size(442, 28);
            layoutControlItemNumerRefDokKSeF.Text = "Numer referencyjny dokumentu";
            layoutControlItemNumerRefDokKSeF.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlGroupAdnotacje
            //
            layoutControlGroupAdnotacje.CustomizationFormText = "Adnotacje";
            layoutControlGroupAdnotacje.ExpandButtonVisible = true;
            layoutControlGroupAdnotacje.Expanded = false;
            layoutControlGroupAdnotacje.ExpandOnDoubleClick = true;
            layoutControlGroupAdnotacje.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            layoutControlGroupAdnotacje.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemDokumentWystawil,
                layoutControlItemDokumentOdebral,
                layoutControlItemUwagi,
                layoutControlItemPrzyczynaKorekty,
                layoutControlItemOznaczenieFaktury,
                layoutControlItemMPP,
                layoutControlItemOdwrotneObciazenie,
                layoutControlItemAdnotacjaPrawna,
                layoutControlItemZwolnienieVAT,
                layoutControlItemProceduraMarzy,
                emptySpaceItem3,
                emptySpaceItem2,
                layoutControlItemMetodaKasowa,
                layoutControlItemSamofakturowanie});
            layoutControlGroupAdnotacje.Location = new System.Drawing.Point(0, 491);
            layoutControlGroupAdnotacje.Name = "layoutControlGroupAdnotacje";
            layoutControlGroupAdnotacje.Size = new System.Drawing.Size(965, 34);
            layoutControlGroupAdnotacje.Text = "Adnotacje";
            //
            // layoutControlItemDokumentWystawil
            //
            layoutControlItemDokumentWystawil.Control = textEditWystawil;
            layoutControlItemDokumentWystawil.CustomizationFormText = "Dokument wystawił";
            layoutControlItemDokumentWystawil.Location = new System.Drawing.Point(0, 156);
            layoutControlItemDokumentWystawil.Name = "layoutControlItemDokumentWystawil";
            layoutControlItemDokumentWystawil.Size = new System.Drawing.Size(394, 40);
            layoutControlItemDokumentWystawil.Text = "Dokument wystawił";
            layoutControlItemDokumentWystawil.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemDokumentWystawil.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemDokumentOdebral
            //
            layoutControlItemDokumentOdebral.Control = textEditOdebral;
            layoutControlItemDokumentOdebral.CustomizationFormText = "Dokument odebrał";
            layoutControlItemDokumentOdebral.Location = new System.Drawing.Point(394, 156);
            layoutControlItemDokumentOdebral.Name = "layoutControlItemDokumentOdebral";
            layoutControlItemDokumentOdebral.Size = new System.Drawing.Size(418, 40);
            layoutControlItemDokumentOdebral.Text = "Dokument odebrał";
            layoutControlItemDokumentOdebral.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemDokumentOdebral.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemUwagi
            //
            layoutControlItemUwagi.Control = memoEditUwagi;
            layoutControlItemUwagi.CustomizationFormText = "Uwagi";
            layoutControlItemUwagi.Location = new System.Drawing.Point(394, 24);
            layoutControlItemUwagi.MinSize = new System.Drawing.Size(157, 68);
            layoutControlItemUwagi.Name = "layoutControlItemUwagi";
            layoutControlItemUwagi.Size = new System.Drawing.Size(418, 132);
            layoutControlItemUwagi.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUwagi.Text = "Uwagi";
            layoutControlItemUwagi.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemUwagi.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemPrzyczynaKorekty
            //
            layoutControlItemPrzyczynaKorekty.Control = textEditPrzyczynaKorekty;
            layoutControlItemPrzyczynaKorekty.Location = new System.Drawing.Point(0, 116);
            layoutControlItemPrzyczynaKorekty.Name = "layoutControlItemPrzyczynaKorekty";
            layoutControlItemPrzyczynaKorekty.Size = new System.Drawing.Size(394, 40);
            layoutControlItemPrzyczynaKorekty.Text = "Przyczyna korekty";
            layoutControlItemPrzyczynaKorekty.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemPrzyczynaKorekty.TextSize = new System.Drawing.Size(184, 16);
            layoutControlItemPrzyczynaKorekty.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // layoutControlItemOznaczenieFaktury
            //
            layoutControlItemOznaczenieFaktury.Control = lookUpEditOznaczenieFaktury;
            layoutControlItemOznaczenieFaktury.Location = new System.Drawing.Point(0, 64);
            layoutControlItemOznaczenieFaktury.Name = "layoutControlItemOznaczenieFaktury";
            layoutControlItemOznaczenieFaktury.Size = new System.Drawing.Size(279, 40);
            layoutControlItemOznaczenieFaktury.Text = "Oznaczenie na fakturze";
            layoutControlItemOznaczenieFaktury.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemOznaczenieFaktury.TextSize = new System.Drawing.Size(184, 16);
            layoutControlItemOznaczenieFaktury.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // layoutControlItemMPP
            //
            layoutControlItemMPP.Control = checkEditMPP;
            layoutControlItemMPP.Location = new System.Drawing.Point(279, 47);
            layoutControlItemMPP.Name = "layoutControlItemMPP";
            layoutControlItemMPP.Size = new System.Drawing.Size(115, 23);
            layoutControlItemMPP.Text = "Mechanizm płatności podzielonej";
            layoutControlItemMPP.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemMPP.TextVisible = false;
            //
            // layoutControlItemOdwrotneObciazenie
            //
            layoutControlItemOdwrotneObciazenie.Control = checkEditOdwrotneObciazenie;
            layoutControlItemOdwrotneObciazenie.Location = new System.Drawing.Point(279, 70);
            layoutControlItemOdwrotneObciazenie.Name = "layoutControlItemOdwrotneObciazenie";
            layoutControlItemOdwrotneObciazenie.Size = new System.Drawing.Size(115, 23);
            layoutControlItemOdwrotneObciazenie.Text = "Odwrotne obciążenie";
            layoutControlItemOdwrotneObciazenie.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemOdwrotneObciazenie.TextVisible = false;
            //
            // layoutControlItemAdnotacjaPrawna
            //
            layoutControlItemAdnotacjaPrawna.Control = comboEditAdnotacjaPrawna;
            layoutControlItemAdnotacjaPrawna.CustomizationFormText = "Podstawa prawna";
            layoutControlItemAdnotacjaPrawna.Location = new System.Drawing.Point(116, 0);
            layoutControlItemAdnotacjaPrawna.Name = "layoutControlItemAdnotacjaPrawna";
            layoutControlItemAdnotacjaPrawna.Size = new System.Drawing.Size(696, 24);
            layoutControlItemAdnotacjaPrawna.Text = "Podstawa prawna";
            layoutControlItemAdnotacjaPrawna.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItemAdnotacjaPrawna.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemZwolnienieVAT
            //
            layoutControlItemZwolnienieVAT.Control = checkEditZwolnienieVAT;
            layoutControlItemZwolnienieVAT.Location = new System.Drawing.Point(0, 0);
            layoutControlItemZwolnienieVAT.Name = "layoutControlItemZwolnienieVAT";
            layoutControlItemZwolnienieVAT.Size = new System.Drawing.Size(106, 24);
            layoutControlItemZwolnienieVAT.Text = "Zwolnienie z VAT";
            layoutControlItemZwolnienieVAT.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemZwolnienieVAT.TextVisible = false;
            //
            // layoutControlItemProceduraMarzy
            //
            layoutControlItemProceduraMarzy.Control = lookUpEditProceduraMarzy;
            layoutControlItemProceduraMarzy.Location = new System.Drawing.Point(0, 24);
            layoutControlItemProceduraMarzy.Name = "layoutControlItemProceduraMarzy";
            layoutControlItemProceduraMarzy.Size = new System.Drawing.Size(279, 40);
            layoutControlItemProceduraMarzy.Text = "Procedura marży";
            layoutControlItemProceduraMarzy.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemProceduraMarzy.TextSize = new System.Drawing.Size(184, 16);
            //
            // emptySpaceItem3
            //
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(0, 104);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(279, 12);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem2
            //
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(106, 0);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(10, 24);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemMetodaKasowa
            //
            layoutControlItemMetodaKasowa.Control = checkEditMetodaKasowa;
            layoutControlItemMetodaKasowa.Location = new System.Drawing.Point(279, 24);
            layoutControlItemMetodaKasowa.Name = "layoutControlItemMetodaKasowa";
            layoutControlItemMetodaKasowa.Size = new System.Drawing.Size(115, 23);
            layoutControlItemMetodaKasowa.Text = "Metoda kasowa";
            layoutControlItemMetodaKasowa.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemMetodaKasowa.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemMetodaKasowa.TextToControlDistance = 0;
            layoutControlItemMetodaKasowa.TextVisible = false;
            //
            // layoutControlItemSamofakturowanie
            //
            layoutControlItemSamofakturowanie.Control = checkEditSamofakturowanie;
            layoutControlItemSamofakturowanie.Location = new System.Drawing.Point(279, 93);
            layoutControlItemSamofakturowanie.Name = "layoutControlItemSamofakturowanie";
            layoutControlItemSamofakturowanie.Size = new System.Drawing.Size(115, 23);
            layoutControlItemSamofakturowanie.Text = "Samofakturowanie";
            layoutControlItemSamofakturowanie.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemSamofakturowanie.TextVisible = false;
            //
            // layoutControlItemDataWystawieniaDokumentu
            //
            layoutControlItemDataWystawieniaDokumentu.Control = dateEditDataWystawieniaDokumentu;
            layoutControlItemDataWystawieniaDokumentu.CustomizationFormText = "Data wystawienia dokumentu";
            layoutControlItemDataWystawieniaDokumentu.Location = new System.Drawing.Point(568, 82);
            layoutControlItemDataWystawieniaDokumentu.Name = "layoutControlItemDataWystawieniaDokumentu";
            layoutControlItemDataWystawieniaDokumentu.Size = new System.Drawing.Size(397, 28);
            layoutControlItemDataWystawieniaDokumentu.Text = "Data wystawienia dokumentu";
            layoutControlItemDataWystawieniaDokumentu.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemDokumentKorygowanyNumer
            //
            layoutControlItemDokumentKorygowanyNumer.BestFitWeight = 200;
            layoutControlItemDokumentKorygowanyNumer.Control = textEditDokumentKorygowanyNumer;
            layoutControlItemDokumentKorygowanyNumer.Location = new System.Drawing.Point(283, 54);
            layoutControlItemDokumentKorygowanyNumer.Name = "layoutControlItemDokumentKorygowanyNumer";
            layoutControlItemDokumentKorygowanyNumer.Size = new System.Drawing.Size(285, 28);
            layoutControlItemDokumentKorygowanyNumer.Text = "Faktura korygowana";
            layoutControlItemDokumentKorygowanyNumer.TextSize = new System.Drawing.Size(184, 16);
            layoutControlItemDokumentKorygowanyNumer.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // layoutControlGroupPlatnosc
            //
            layoutControlGroupPlatnosc.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemFormaPlatnosci,
                layoutControlItemTerminPlatnosci,
                layoutControlItemZaplaconoKwota,
                layoutControlItemZaplacono,
                layoutControlItemDataZaplaty});
            layoutControlGroupPlatnosc.Location = new System.Drawing.Point(0, 593);
            layoutControlGroupPlatnosc.Name = "layoutControlGroupPlatnosc";
            layoutControlGroupPlatnosc.Size = new System.Drawing.Size(965, 81);
            layoutControlGroupPlatnosc.Text = "Płatność";
            //
            // layoutControlItemFormaPlatnosci
            //
            layoutControlItemFormaPlatnosci.Control = lookUpEditFormaPlatnosci;
            layoutControlItemFormaPlatnosci.CustomizationFormText = "Forma płatności";
            layoutControlItemFormaPlatnosci.Location = new System.Drawing.Point(0, 0);
            layoutControlItemFormaPlatnosci.Name = "layoutControlItemFormaPlatnosci";
            layoutControlItemFormaPlatnosci.Size = new System.Drawing.Size(204, 28);
            layoutControlItemFormaPlatnosci.Text = "Forma płatności";
            layoutControlItemFormaPlatnosci.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemFormaPlatnosci.TextSize = new System.Drawing.Size(92, 16);
            layoutControlItemFormaPlatnosci.TextToControlDistance = 5;
            //
            // layoutControlItemTerminPlatnosci
            //
            layoutControlItemTerminPlatnosci.Control = dateEditTerminPlatnosci;
            layoutControlItemTerminPlatnosci.CustomizationFormText = "Termin płatności";
            layoutControlItemTerminPlatnosci.Location = new System.Drawing.Point(204, 0);
            layoutControlItemTerminPlatnosci.Name = "layoutControlItemTerminPlatnosci";
            layoutControlItemTerminPlatnosci.Size = new System.Drawing.Size(208, 28);
            layoutControlItemTerminPlatnosci.Text = "Termin płatności";
            layoutControlItemTerminPlatnosci.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemTerminPlatnosci.TextSize = new System.Drawing.Size(96, 16);
            layoutControlItemTerminPlatnosci.TextToControlDistance = 5;
            //
            // layoutControlItemZaplaconoKwota
            //
            layoutControlItemZaplaconoKwota.Control = spinEditZaplaconoKwota;
            layoutControlItemZaplaconoKwota.CustomizationFormText = "Wpłata";
            layoutControlItemZaplaconoKwota.Location = new System.Drawing.Point(412, 0);
            layoutControlItemZaplaconoKwota.Name = "layoutControlItemZaplaconoKwota";
            layoutControlItemZaplaconoKwota.Size = new System.Drawing.Size(162, 28);
            layoutControlItemZaplaconoKwota.Text = "Kwota wpłaty";
            layoutControlItemZaplaconoKwota.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemZaplaconoKwota.TextSize = new System.Drawing.Size(77, 16);
            layoutControlItemZaplaconoKwota.TextToControlDistance = 5;
            //
            // layoutControlItemZaplacono
            //
            layoutControlItemZaplacono.Control = checkEditZaplacono;
            layoutControlItemZaplacono.CustomizationFormText = "Wpłata";
            layoutControlItemZaplacono.Location = new System.Drawing.Point(574, 0);
            layoutControlItemZaplacono.Name = "layoutControlItemZaplacono";
            layoutControlItemZaplacono.Size = new System.Drawing.Size(96, 28);
            layoutControlItemZaplacono.Text = "Wpłata";
            layoutControlItemZaplacono.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemZaplacono.TextVisible = false;
            //
            // layoutControlItemDataZaplaty
            //
            layoutControlItemDataZaplaty.Control = dateEditDataZaplaty;
            layoutControlItemDataZaplaty.Location = new System.Drawing.Point(670, 0);
            layoutControlItemDataZaplaty.Name = "layoutControlItemDataZaplaty";
            layoutControlItemDataZaplaty.Size = new System.Drawing.Size(265, 28);
            layoutControlItemDataZaplaty.Text = "Data zapłaty";
            layoutControlItemDataZaplaty.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItemDataZaplaty.TextSize = new System.Drawing.Size(71, 16);
            layoutControlItemDataZaplaty.TextToControlDistance = 5;
            //
            // layoutControlItemNumerZewnetrzny
            //
            layoutControlItemNumerZewnetrzny.BestFitWeight = 200;
            layoutControlItemNumerZewnetrzny.Control = textEditNumerZewnetrzny;
            layoutControlItemNumerZewnetrzny.CustomizationFormText = "Numer zewnętrzny";
            layoutControlItemNumerZewnetrzny.Location = new System.Drawing.Point(0, 54);
            layoutControlItemNumerZewnetrzny.Name = "layoutControlItemNumerZewnetrzny";
            layoutControlItemNumerZewnetrzny.Size = new System.Drawing.Size(283, 28);
            layoutControlItemNumerZewnetrzny.Text = "Numer obcy (zewnętrzny)";
            layoutControlItemNumerZewnetrzny.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlGroupAtrybuty
            //
            layoutControlGroupAtrybuty.ExpandButtonVisible = true;
            layoutControlGroupAtrybuty.Expanded = false;
            layoutControlGroupAtrybuty.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            layoutControlGroupAtrybuty.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemAtrybuty});
            layoutControlGroupAtrybuty.Location = new System.Drawing.Point(0, 559);
            layoutControlGroupAtrybuty.Name = "layoutControlGroupAtrybuty";
            layoutControlGroupAtrybuty.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupAtrybuty.Size = new System.Drawing.Size(965, 34);
            layoutControlGroupAtrybuty.Text = "Atrybuty";
            //
            // layoutControlItemAtrybuty
            //
            layoutControlItemAtrybuty.Control = xtraUserControlAtrybutyEncjiList1;
            layoutControlItemAtrybuty.Location = new System.Drawing.Point(0, 0);
            layoutControlItemAtrybuty.Name = "layoutControlItemAtrybuty";
            layoutControlItemAtrybuty.Size = new System.Drawing.Size(818, 146);
            layoutControlItemAtrybuty.Text = "Atrybuty";
            layoutControlItemAtrybuty.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAtrybuty.TextVisible = false;
            //
            // emptySpaceItem5
            //
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(323, 0);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new System.Drawing.Size(211, 32);
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemNumerWewnetrznySuffix
            //
            layoutControlItemNumerWewnetrznySuffix.Control = textEditNumerWewnetrznySuffix;
            layoutControlItemNumerWewnetrznySuffix.CustomizationFormText = "layoutControlItemNumerWewnetrznySuffix";
            layoutControlItemNumerWewnetrznySuffix.Location = new System.Drawing.Point(881, 0);
            layoutControlItemNumerWewnetrznySuffix.MaxSize = new System.Drawing.Size(84, 0);
            layoutControlItemNumerWewnetrznySuffix.MinSize = new System.Drawing.Size(84, 24);
            layoutControlItemNumerWewnetrznySuffix.Name = "layoutControlItemNumerWewnetrznySuffix";
            layoutControlItemNumerWewnetrznySuffix.Size = new System.Drawing.Size(84, 32);
            layoutControlItemNumerWewnetrznySuffix.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemNumerWewnetrznySuffix.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemNumerWewnetrznySuffix.TextVisible = false;
            //
            // layoutControlItemNumerWewnetrznyNumer
            //
            layoutControlItemNumerWewnetrznyNumer.Control = textEditNumerWewnetrznyNumer;
            layoutControlItemNumerWewnetrznyNumer.CustomizationFormText = "Numer wewnetrzny numer";
            layoutControlItemNumerWewnetrznyNumer.Location = new System.Drawing.Point(809, 0);
            layoutControlItemNumerWewnetrznyNumer.MaxSize = new System.Drawing.Size(72, 0);
            layoutControlItemNumerWewnetrznyNumer.MinSize = new System.Drawing.Size(72, 24);
            layoutControlItemNumerWewnetrznyNumer.Name = "layoutControlItemNumerWewnetrznyNumer";
            layoutControlItemNumerWewnetrznyNumer.Size = new System.Drawing.Size(72, 32);
            layoutControlItemNumerWewnetrznyNumer.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemNumerWewnetrznyNumer.Text = "Numer wewnetrzny numer";
            layoutControlItemNumerWewnetrznyNumer.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemNumerWewnetrznyNumer.TextVisible = false;
            //
            // layoutControlItemNumerWewnetrznyPrefix
            //
            layoutControlItemNumerWewnetrznyPrefix.Control = textEditNumerWewnetrznyPrefix;
            layoutControlItemNumerWewnetrznyPrefix.CustomizationFormText = "Numer dokumentu";
            layoutControlItemNumerWewnetrznyPrefix.Location = new System.Drawing.Point(534, 0);
            layoutControlItemNumerWewnetrznyPrefix.MaxSize = new System.Drawing.Size(275, 24);
            layoutControlItemNumerWewnetrznyPrefix.MinSize = new System.Drawing.Size(275, 24);
            layoutControlItemNumerWewnetrznyPrefix.Name = "layoutControlItemNumerWewnetrznyPrefix";
            layoutControlItemNumerWewnetrznyPrefix.Size = new System.Drawing.Size(275, 32);
            layoutControlItemNumerWewnetrznyPrefix.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemNumerWewnetrznyPrefix.Text = "Numer dokumentu";
            layoutControlItemNumerWewnetrznyPrefix.TextSize = new System.Drawing.Size(184, 16);
            //
            // emptySpaceItem1
            //
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 32);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 22);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 22);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(965, 22);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemLiczOdBruttoNetto
            //
            layoutControlItemLiczOdBruttoNetto.Control = toggleSwitchLiczOdBrutto;
            layoutControlItemLiczOdBruttoNetto.Location = new System.Drawing.Point(142, 0);
            layoutControlItemLiczOdBruttoNetto.MaxSize = new System.Drawing.Size(181, 32);
            layoutControlItemLiczOdBruttoNetto.MinSize = new System.Drawing.Size(181, 32);
            layoutControlItemLiczOdBruttoNetto.Name = "layoutControlItemLiczOdBruttoNetto";
            layoutControlItemLiczOdBruttoNetto.Size = new System.Drawing.Size(181, 32);
            layoutControlItemLiczOdBruttoNetto.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemLiczOdBruttoNetto.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemLiczOdBruttoNetto.TextVisible = false;
            //
            // emptySpaceItem8
            //
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.Location = new System.Drawing.Point(100, 0);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new System.Drawing.Size(42, 32);
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            //
            // tabbedControlGroupPodmioty
            //
            tabbedControlGroupPodmioty.AllowCustomizeChildren = false;
            tabbedControlGroupPodmioty.AllowHide = false;
            tabbedControlGroupPodmioty.Location = new System.Drawing.Point(0, 110);
            tabbedControlGroupPodmioty.Name = "tabbedControlGroupPodmioty";
            tabbedControlGroupPodmioty.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            tabbedControlGroupPodmioty.SelectedTabPage = layoutControlGroupNabywca;
            tabbedControlGroupPodmioty.SelectedTabPageIndex = 0;
            tabbedControlGroupPodmioty.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            tabbedControlGroupPodmioty.Size = new System.Drawing.Size(965, 136);
            tabbedControlGroupPodmioty.TabPages.AddRange(new BaseLayoutItem[] {
                layoutControlGroupNabywca});
            tabbedControlGroupPodmioty.Text = "Podmioty";
            //
            // layoutControlGroupNabywca
            //
            layoutControlGroupNabywca.CustomizationFormText = "Kontrahent";
            layoutControlGroupNabywca.Items.AddRange(new BaseLayoutItem[] {
                emptySpaceItem9,
                layoutControlItemKontrahent,
                layoutControlItemKontrahentTyp,
                layoutControlItemKontrahentNazwa,
                layoutControlItemKontrahentImie,
                layoutControlItemKontrahentNazwisko,
                simpleLabelItemKontrahentNazwa,
                layoutControlItemKontrahentAdres,
                layoutControlItemKontrahentNIP,
                layoutControlItemKontrahentNIPEU,
                simpleLabelItemKontrahentIdentyfikatorPodatkowy,
                layoutControlItemKontrahentNipTypN,
                layoutControlItemKontrahentNipTypI,
                layoutControlItemKontrahentNipTypR,
                layoutControlItemKontrahentNipTypP,
                emptySpaceItem10,
                emptySpaceItem6,
                emptySpaceItem11,
                layoutControlItemKontrahentRola});
            layoutControlGroupNabywca.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupNabywca.Name = "layoutControlGroupNabywca";
            layoutControlGroupNabywca.OptionsItemText.TextToControlDistance = 4;
            layoutControlGroupNabywca.Size = new System.Drawing.Size(955, 126);
            layoutControlGroupNabywca.Text = "Kontrahent";
            //
            // emptySpaceItem9
            //
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.Location = new System.Drawing.Point(499, 116);
            emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem9.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new System.Drawing.Size(456, 10);
            emptySpaceItem9.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemKontrahent
            //
            layoutControlItemKontrahent.Control = xtraUserControlKontrahentChooser1;
            layoutControlItemKontrahent.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemKontrahent.CustomizationFormText = "Nabywca";
            layoutControlItemKontrahent.Location = new System.Drawing.Point(0, 32);
            layoutControlItemKontrahent.MaxSize = new System.Drawing.Size(0, 38);
            layoutControlItemKontrahent.MinSize = new System.Drawing.Size(249, 38);
            layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            layoutControlItemKontrahent.Size = new System.Drawing.Size(499, 38);
            layoutControlItemKontrahent.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemKontrahent.Text = "Podmiot";
            layoutControlItemKontrahent.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemKontrahentTyp
            //
            layoutControlItemKontrahentTyp.Control = toggleSwitchKontrahentTyp;
            layoutControlItemKontrahentTyp.Location = new System.Drawing.Point(499, 0);
            layoutControlItemKontrahentTyp.MaxSize = new System.Drawing.Size(266, 32);
            layoutControlItemKontrahentTyp.MinSize = new System.Drawing.Size(266, 32);
            layoutControlItemKontrahentTyp.Name = "layoutControlItemKontrahentTyp";
            layoutControlItemKontrahentTyp.Size = new System.Drawing.Size(266, 32);
            layoutControlItemKontrahentTyp.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemKontrahentTyp.Text = "Kontrahent (typ)";
            layoutControlItemKontrahentTyp.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentTyp.TextVisible = false;
            //
            // layoutControlItemKontrahentNazwa
            //
            layoutControlItemKontrahentNazwa.Control = textEditKontrahentNazwa;
            layoutControlItemKontrahentNazwa.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemKontrahentNazwa.CustomizationFormText = "Nazwa kontrahenta";
            layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(689, 60);
            layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(266, 28);
            layoutControlItemKontrahentNazwa.Text = "Nazwa kontrahenta";
            layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNazwa.TextVisible = false;
            //
            // layoutControlItemKontrahentImie
            //
            layoutControlItemKontrahentImie.Control = textEditKontrahentImie;
            layoutControlItemKontrahentImie.CustomizationFormText = "Imię kontrahenta";
            layoutControlItemKontrahentImie.Location = new System.Drawing.Point(689, 32);
            layoutControlItemKontrahentImie.Name = "layoutControlItemKontrahentImie";
            layoutControlItemKontrahentImie.Size = new System.Drawing.Size(115, 28);
            layoutControlItemKontrahentImie.Text = "Imię kontrahenta";
            layoutControlItemKontrahentImie.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentImie.TextVisible = false;
            layoutControlItemKontrahentImie.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // layoutControlItemKontrahentNazwisko
            //
            layoutControlItemKontrahentNazwisko.Control = textEditKontrahentNazwisko;
            layoutControlItemKontrahentNazwisko.Location = new System.Drawing.Point(804, 32);
            layoutControlItemKontrahentNazwisko.Name = "layoutControlItemKontrahentNazwisko";
            layoutControlItemKontrahentNazwisko.Size = new System.Drawing.Size(151, 28);
            layoutControlItemKontrahentNazwisko.Text = "Nazwisko kontrahenta";
            layoutControlItemKontrahentNazwisko.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNazwisko.TextVisible = false;
            layoutControlItemKontrahentNazwisko.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            //
            // simpleLabelItemKontrahentNazwa
            //
            simpleLabelItemKontrahentNazwa.AllowHotTrack = false;
            simpleLabelItemKontrahentNazwa.Location = new System.Drawing.Point(499, 32);
            simpleLabelItemKontrahentNazwa.MaxSize = new System.Drawing.Size(190, 22);
            simpleLabelItemKontrahentNazwa.MinSize = new System.Drawing.Size(190, 22);
            simpleLabelItemKontrahentNazwa.Name = "simpleLabelItemKontrahentNazwa";
            simpleLabelItemKontrahentNazwa.Size = new System.Drawing.Size(190, 56);
            simpleLabelItemKontrahentNazwa.SizeConstraintsType = SizeConstraintsType.Custom;
            simpleLabelItemKontrahentNazwa.Text = "Nazwa podmiotu";
            simpleLabelItemKontrahentNazwa.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemKontrahentAdres
            //
            layoutControlItemKontrahentAdres.Control = textEditKontrahentAdres;
            layoutControlItemKontrahentAdres.Location = new System.Drawing.Point(499, 88);
            layoutControlItemKontrahentAdres.Name = "layoutControlItemKontrahentAdres";
            layoutControlItemKontrahentAdres.Size = new System.Drawing.Size(456, 28);
            layoutControlItemKontrahentAdres.Text = "Adres podmiotu";
            layoutControlItemKontrahentAdres.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemKontrahentNIP
            //
            layoutControlItemKontrahentNIP.Control = textEditKontrahentIdentyfikatorPodatkowy;
            layoutControlItemKontrahentNIP.Location = new System.Drawing.Point(252, 70);
            layoutControlItemKontrahentNIP.Name = "layoutControlItemKontrahentNIP";
            layoutControlItemKontrahentNIP.Size = new System.Drawing.Size(102, 33);
            layoutControlItemKontrahentNIP.Text = "NIP kontrahenta";
            layoutControlItemKontrahentNIP.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNIP.TextVisible = false;
            //
            // layoutControlItemKontrahentNIPEU
            //
            layoutControlItemKontrahentNIPEU.Control = lookUpEditKontrahentNIPEU;
            layoutControlItemKontrahentNIPEU.Location = new System.Drawing.Point(190, 70);
            layoutControlItemKontrahentNIPEU.Name = "layoutControlItemKontrahentNIPEU";
            layoutControlItemKontrahentNIPEU.Size = new System.Drawing.Size(62, 33);
            layoutControlItemKontrahentNIPEU.Text = "NIP Kontrahenta";
            layoutControlItemKontrahentNIPEU.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNIPEU.TextVisible = false;
            //
            // simpleLabelItemKontrahentIdentyfikatorPodatkowy
            //
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.AllowHotTrack = false;
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.Location = new System.Drawing.Point(0, 70);
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.MaxSize = new System.Drawing.Size(190, 22);
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.MinSize = new System.Drawing.Size(190, 22);
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.Name = "simpleLabelItemKontrahentIdentyfikatorPodatkowy";
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.Size = new System.Drawing.Size(190, 33);
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.SizeConstraintsType = SizeConstraintsType.Custom;
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.Text = "NIP (UE) / Inny identyfikator";
            simpleLabelItemKontrahentIdentyfikatorPodatkowy.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemKontrahentNipTypN
            //
            layoutControlItemKontrahentNipTypN.Control = checkButtonKontrahentNipTypN;
            layoutControlItemKontrahentNipTypN.Location = new System.Drawing.Point(354, 70);
            layoutControlItemKontrahentNipTypN.Name = "layoutControlItemKontrahentNipTypN";
            layoutControlItemKontrahentNipTypN.Size = new System.Drawing.Size(33, 33);
            layoutControlItemKontrahentNipTypN.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNipTypN.TextVisible = false;
            //
            // layoutControlItemKontrahentNipTypI
            //
            layoutControlItemKontrahentNipTypI.Control = checkButtonKontrahentNipTypI;
            layoutControlItemKontrahentNipTypI.Location = new System.Drawing.Point(387, 70);
            layoutControlItemKontrahentNipTypI.Name = "layoutControlItemKontrahentNipTypI";
            layoutControlItemKontrahentNipTypI.Size = new System.Drawing.Size(33, 33);
            layoutControlItemKontrahentNipTypI.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNipTypI.TextVisible = false;
            //
            // layoutControlItemKontrahentNipTypR
            //
            layoutControlItemKontrahentNipTypR.Control = checkButtonKontrahentNipTypR;
            layoutControlItemKontrahentNipTypR.Location = new System.Drawing.Point(420, 70);
            layoutControlItemKontrahentNipTypR.Name = "layoutControlItemKontrahentNipTypR";
            layoutControlItemKontrahentNipTypR.Size = new System.Drawing.Size(34, 33);
            layoutControlItemKontrahentNipTypR.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNipTypR.TextVisible = false;
            //
            // layoutControlItemKontrahentNipTypP
            //
            layoutControlItemKontrahentNipTypP.Control = checkButtonKontrahentNipTypP;
            layoutControlItemKontrahentNipTypP.Location = new System.Drawing.Point(454, 70);
            layoutControlItemKontrahentNipTypP.Name = "layoutControlItemKontrahentNipTypP";
            layoutControlItemKontrahentNipTypP.Size = new System.Drawing.Size(33, 33);
            layoutControlItemKontrahentNipTypP.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahentNipTypP.TextVisible = false;
            //
            // emptySpaceItem10
            //
            emptySpaceItem10.AllowHotTrack = false;
            emptySpaceItem10.Location = new System.Drawing.Point(0, 103);
            emptySpaceItem10.MaxSize = new System.Drawing.Size(0, 23);
            emptySpaceItem10.MinSize = new System.Drawing.Size(10, 23);
            emptySpaceItem10.Name = "emptySpaceItem10";
            emptySpaceItem10.Size = new System.Drawing.Size(499, 23);
            emptySpaceItem10.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem6
            //
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(765, 0);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(190, 32);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            //
            // emptySpaceItem11
            //
            emptySpaceItem11.AllowHotTrack = false;
            emptySpaceItem11.Location = new System.Drawing.Point(487, 70);
            emptySpaceItem11.Name = "emptySpaceItem11";
            emptySpaceItem11.Size = new System.Drawing.Size(12, 33);
            emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemKontrahentRola
            //
            layoutControlItemKontrahentRola.Control = lookUpEditKontrahentaRola;
            layoutControlItemKontrahentRola.Location = new System.Drawing.Point(0, 0);
            layoutControlItemKontrahentRola.Name = "layoutControlItemKontrahentRola";
            layoutControlItemKontrahentRola.Size = new System.Drawing.Size(499, 32);
            layoutControlItemKontrahentRola.Text = "Rola podmiotu";
            layoutControlItemKontrahentRola.TextSize = new System.Drawing.Size(184, 16);
            //
            // layoutControlItemDokumentPozycjaList
            //
            layoutControlItemDokumentPozycjaList.Control = xtraUserControlDokumentPozycjaList1;
            layoutControlItemDokumentPozycjaList.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            layoutControlItemDokumentPozycjaList.CustomizationFormText = "Pozycje na dokumencie";
            layoutControlItemDokumentPozycjaList.Location = new System.Drawing.Point(0, 246);
            layoutControlItemDokumentPozycjaList.Name = "layoutControlItemDokumentPozycjaList";
            layoutControlItemDokumentPozycjaList.Size = new System.Drawing.Size(965, 245);
            layoutControlItemDokumentPozycjaList.Text = "Pozycje na dokumencie";
            layoutControlItemDokumentPozycjaList.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItemDokumentPozycjaList.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemDokumentPozycjaList.TextVisible = false;
            layoutControlItemDokumentPozycjaList.TrimClientAreaToControl = false;
            //
            // emptySpaceItem12
            //
            emptySpaceItem12.AllowHotTrack = false;
            emptySpaceItem12.Location = new System.Drawing.Point(283, 82);
            emptySpaceItem12.Name = "emptySpaceItem12";
            emptySpaceItem12.Size = new System.Drawing.Size(285, 28);
            emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            //
            // dxErrorProvider1
            //
            dxErrorProvider1.ContainerControl = this;
            //
            // XtraUserControlDokumentDetails
            //
            Controls.Add(layoutControlMain);
            Name = "XtraUserControlDokumentDetails";
            Size = new System.Drawing.Size(991, 700);
            Load += new System.EventHandler(XtraUserControlDokumentDetails_Load);
            Validating += new System.ComponentModel.CancelEventHandler(XtraUserControlDokumentDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(textEditNumerRefDokKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSourceDokumentDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerRefSesjiKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditStatusKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKontrahentaRola.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditNieOdliczajVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(toggleSwitchLiczOdBrutto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(toggleSwitchKontrahentTyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentImie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditZwolnienieVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditProceduraMarzy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditSamofakturowanie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditOdwrotneObciazenie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataZaplaty.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataZaplaty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMPP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMetodaKasowa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKsiegujNaPozycji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditNiePodlegaKsiegowaniu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditKontrahentNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentIdentyfikatorPodatkowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupContainerControlKontrahentAdres)).EndInit();
            popupContainerControlKontrahentAdres.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(textEditDokumentKorygowanyNumer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditPrzyczynaKorekty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditOznaczenieFaktury.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditFormaPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditZaplacono.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditZaplaconoKwota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTerminPlatnosci.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTerminPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditTypOperacjiGospodarczej.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memoEditUwagi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditWystawil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditOdebral.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerZewnetrzny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznySuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznyNumer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditNumerWewnetrznyPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditMiejsceWystawieniaDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataWystawieniaDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDataOperacjiGospodarczej.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboEditAdnotacjaPrawna.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentAdres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMiejsceWystawieniaDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataOperacjiGospodarczej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentTytul)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupKsiegowanieKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroupKsiegowanieKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupTabKsiegowosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemTypOperacjiGospodarczej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKsiegujNaPozycji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNiePodlegaKsiegowaniu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNieOdliczajVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupTabKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemStatusKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerRefSesjiKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerRefDokKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupAdnotacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentWystawil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentOdebral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemPrzyczynaKorekty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemOznaczenieFaktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemOdwrotneObciazenie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAdnotacjaPrawna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZwolnienieVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemProceduraMarzy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMetodaKasowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemSamofakturowanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataWystawieniaDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentKorygowanyNumer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupPlatnosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemFormaPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemTerminPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZaplaconoKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemZaplacono)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDataZaplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerZewnetrzny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznySuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznyNumer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemNumerWewnetrznyPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemLiczOdBruttoNetto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroupPodmioty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupNabywca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentTyp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(simpleLabelItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(simpleLabelItemKontrahentIdentyfikatorPodatkowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentNipTypP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemKontrahentRola)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDokumentPozycjaList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).EndInit();
            ResumeLayout(false);
        }
    }
}
