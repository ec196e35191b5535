/*
 * A DevExpress user control for editing a dorvaRel.ORM.Models.JPK.Podmiot, laid out on three tabs:
 * entity data, personal data and address. LoadData points bindingSourcePodmiot at the given object
 * and bindingSourcePodmiotAdres at its PodmiotAdres, so whatever is typed into the editors is
 * written back into those objects. On Load, outside design mode, the first tab is selected and the
 * Wojewodztwo combo is filled from the repository. ValidateData checks that same bound object and
 * marks missing required fields through the error provider.
 */
using DevExpress.XtraLayout.Utils;
using dorvaRel.ORM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace dorvaRel.UI.ERP.JPK
{
    public class XtraUserControlPodmiot : MyXtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEditKodKraju;
        private DevExpress.XtraEditors.TextEdit textEditNazwa;
        private System.Windows.Forms.BindingSource bindingSourcePodmiot;
        private DevExpress.XtraEditors.TextEdit textEditNIP;
        private DevExpress.XtraEditors.TextEdit textEditRegon;
        private DevExpress.XtraEditors.TextEdit textEditKodUS;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodmiotu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRegon;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKodUS;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotAdres;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKodKraju;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWojewodztwo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWojewodztwo;
        private DevExpress.XtraEditors.TextEdit textEditPowiat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPowiat;
        private DevExpress.XtraEditors.TextEdit textEditGmina;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGmina;
        private DevExpress.XtraEditors.TextEdit textEditMiejscowosc;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMiejscowosc;
        private DevExpress.XtraEditors.TextEdit textEditNrDomu;
        private DevExpress.XtraEditors.TextEdit textEditUlica;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUlica;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrDomu;
        private DevExpress.XtraEditors.TextEdit textEditNrLokalu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrLokalu;
        private DevExpress.XtraEditors.TextEdit textEditKodPocztowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKodPocztowy;
        private DevExpress.XtraEditors.TextEdit textEditPoczta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPoczta;
        private System.Windows.Forms.BindingSource bindingSourcePodmiotAdres;
        private DevExpress.XtraEditors.TextEdit textEditEmail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmail;
        private DevExpress.XtraEditors.TextEdit textEditNazwisko;
        private DevExpress.XtraEditors.TextEdit textEditImie;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodmiotuOsobyFizycznej;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwisko;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.DateEdit dateEditDataUrodzenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataUrodzenia;
        /// <summary>
        /// Attached to this control in InitializeComponent; ValidateData sets and clears its
        /// per-editor messages.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

        /// <summary>
        /// Starts as an empty instance so Item and ValidateData have an object before LoadData, but
        /// the editors stay unbound until LoadData runs, so nothing typed before then reaches this
        /// instance.
        /// </summary>
        private dorvaRel.ORM.Models.JPK.Podmiot _podmiot = new ORM.Models.JPK.Podmiot();

        public XtraUserControlPodmiot()
        {
            InitializeComponent();
        }

        private void XtraUserControlPodmiot_Load(object sender, EventArgs e)
        {
            // In the designer the repository call is skipped, and the designer keeps tab index 2
            // as its selection.
            if (!dorvaRelUI.IsDesignMode)
            {
                // InitializeComponent leaves the address tab (index 2) selected, so this switches
                // to the first tab at run time.
                tabbedControlGroup1.SelectedTabPageIndex = 0;
                FillSlowniki();
            }
        }

        private void FillSlowniki()
        {
            // AddRange appends to the existing items, so each call adds the whole list again; only
            // the Load handler calls it.
            comboBoxEditWojewodztwo.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikWojewodztwa());
        }

        public dorvaRel.ORM.Models.JPK.Podmiot Item
        {
            // Returns the instance given to LoadData, which the bindings have updated in place.
            get { return _podmiot; }
        }

        public void LoadData(dorvaRel.ORM.Models.JPK.Podmiot podmiot)
        {
            // _podmiot must be the object the editors are bound to, since ValidateData reads
            // values from it, not from the editors.
            _podmiot = podmiot;
            bindingSourcePodmiot.DataSource = podmiot;
            // The address editors bind to the nested object, not to the Podmiot itself.
            bindingSourcePodmiotAdres.DataSource = podmiot.PodmiotAdres;
        }

        public bool ValidateData()
        {
            bool result = true;

            // Removes messages left from an earlier call before the checks below set them again.
            dxErrorProvider1.ClearErrors();

            // Runs control validation first, which can commit a value still pending in the focused
            // editor into the bound object before its properties are read.
            result = Validate();

            // IsNullOrEmpty accepts whitespace, so a Nazwa of " " passes this check.
            if (string.IsNullOrEmpty(_podmiot.Nazwa))
            {
                dxErrorProvider1.SetError(textEditNazwa, "Podaj pełną nazwę podmiotu");
                result = false;
            }
            else
            {
                // Setting an empty string removes the error icon from the editor.
                dxErrorProvider1.SetError(textEditNazwa, string.Empty);
            }

            if (string.IsNullOrEmpty(_podmiot.NIP))
            {
                dxErrorProvider1.SetError(textEditNIP, "Podaj NIP podmiotu");
                result = false;
            }
            else
            {
                dxErrorProvider1.SetError(textEditNIP, string.Empty);
            }

            if (string.IsNullOrEmpty(_podmiot.UrzadSkarbowyKod))
            {
                dxErrorProvider1.SetError(textEditKodUS, "Podaj kod urzędu skarbowego");
                result = false;
            }
            else
            {
                dxErrorProvider1.SetError(textEditKodUS, string.Empty);
            }

            // True only if Validate succeeded and Nazwa, NIP and UrzadSkarbowyKod are all
            // non-empty; REGON, email, personal and address fields are never checked.
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The binding sources get only types here, which gives the editors their field layout, and
        /// LoadData later supplies the real objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.dateEditDataUrodzenia = new DevExpress.XtraEditors.DateEdit();
            this.bindingSourcePodmiot = new System.Windows.Forms.BindingSource();
            this.textEditNazwisko = new DevExpress.XtraEditors.TextEdit();
            this.textEditImie = new DevExpress.XtraEditors.TextEdit();
            this.textEditEmail = new DevExpress.XtraEditors.TextEdit();
            this.textEditPoczta = new DevExpress.XtraEditors.TextEdit();
            this.bindingSourcePodmiotAdres = new System.Windows.Forms.BindingSource();
            this.textEditKodPocztowy = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrLokalu = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrDomu = new DevExpress.XtraEditors.TextEdit();
            this.textEditUlica = new DevExpress.XtraEditors.TextEdit();
            this.textEditMiejscowosc = new DevExpress.XtraEditors.TextEdit();
            this.textEditGmina = new DevExpress.XtraEditors.TextEdit();
            this.textEditPowiat = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditWojewodztwo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditKodUS = new DevExpress.XtraEditors.TextEdit();
            this.textEditRegon = new DevExpress.XtraEditors.TextEdit();
            this.textEditNIP = new DevExpress.XtraEditors.TextEdit();
            this.textEditKodKraju = new DevExpress.XtraEditors.TextEdit();
            this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupDanePodmiotu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRegon = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKodUS = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDanePodmiotuOsobyFizycznej = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemImie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDataUrodzenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPodmiotAdres = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKodKraju = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWojewodztwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPowiat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGmina = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMiejscowosc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUlica = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrDomu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrLokalu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKodPocztowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPoczta = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePodmiot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPoczta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePodmiotAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodPocztowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLokalu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrDomu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUlica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiejscowosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGmina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPowiat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWojewodztwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodUS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodKraju.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRegon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodUS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobyFizycznej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodKraju)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWojewodztwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPowiat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGmina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiejscowosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLokalu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodPocztowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPoczta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dateEditDataUrodzenia);
            this.layoutControlMain.Controls.Add(this.textEditNazwisko);
            this.layoutControlMain.Controls.Add(this.textEditImie);
            this.layoutControlMain.Controls.Add(this.textEditEmail);
            this.layoutControlMain.Controls.Add(this.textEditPoczta);
            this.layoutControlMain.Controls.Add(this.textEditKodPocztowy);
            this.layoutControlMain.Controls.Add(this.textEditNrLokalu);
            this.layoutControlMain.Controls.Add(this.textEditNrDomu);
            this.layoutControlMain.Controls.Add(this.textEditUlica);
            this.layoutControlMain.Controls.Add(this.textEditMiejscowosc);
            this.layoutControlMain.Controls.Add(this.textEditGmina);
            this.layoutControlMain.Controls.Add(this.textEditPowiat);
            this.layoutControlMain.Controls.Add(this.comboBoxEditWojewodztwo);
            this.layoutControlMain.Controls.Add(this.textEditKodUS);
            this.layoutControlMain.Controls.Add(this.textEditRegon);
            this.layoutControlMain.Controls.Add(this.textEditNIP);
            this.layoutControlMain.Controls.Add(this.textEditKodKraju);
            this.layoutControlMain.Controls.Add(this.textEditNazwa);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(344, 200);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // dateEditDataUrodzenia
            // 
            this.dateEditDataUrodzenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "DataUrodzenia", true));
            this.dateEditDataUrodzenia.EditValue = null;
            this.dateEditDataUrodzenia.Location = new System.Drawing.Point(100, 94);
            this.dateEditDataUrodzenia.Name = "dateEditDataUrodzenia";
            this.dateEditDataUrodzenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Size = new System.Drawing.Size(203, 20);
            this.dateEditDataUrodzenia.StyleController = this.layoutControlMain;
            this.dateEditDataUrodzenia.TabIndex = 21;
            // 
            // bindingSourcePodmiot
            // 
            this.bindingSourcePodmiot.DataSource = typeof(dorvaRel.ORM.Models.JPK.Podmiot);
            // 
            // textEditNazwisko
            // 
            this.textEditNazwisko.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "Nazwisko", true));
            this.textEditNazwisko.Location = new System.Drawing.Point(100, 70);
            this.textEditNazwisko.Name = "textEditNazwisko";
            this.textEditNazwisko.Size = new System.Drawing.Size(203, 20);
            this.textEditNazwisko.StyleController = this.layoutControlMain;
            this.textEditNazwisko.TabIndex = 20;
            // 
            // textEditImie
            // 
            this.textEditImie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "Imie", true));
            this.textEditImie.Location = new System.Drawing.Point(100, 46);
            this.textEditImie.Name = "textEditImie";
            this.textEditImie.Size = new System.Drawing.Size(203, 20);
            this.textEditImie.StyleController = this.layoutControlMain;
            this.textEditImie.TabIndex = 19;
            // 
            // textEditEmail
            // 
            this.textEditEmail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "Email", true));
            this.textEditEmail.Location = new System.Drawing.Point(100, 142);
            this.textEditEmail.Name = "textEditEmail";
            this.textEditEmail.Size = new System.Drawing.Size(203, 20);
            this.textEditEmail.StyleController = this.layoutControlMain;
            this.textEditEmail.TabIndex = 18;
            // 
            // textEditPoczta
            // 
            this.textEditPoczta.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Poczta", true));
            this.textEditPoczta.Location = new System.Drawing.Point(241, 214);
            this.textEditPoczta.Name = "textEditPoczta";
            this.textEditPoczta.Size = new System.Drawing.Size(62, 20);
            this.textEditPoczta.StyleController = this.layoutControlMain;
            this.textEditPoczta.TabIndex = 17;
            // 
            // bindingSourcePodmiotAdres
            // 
            this.bindingSourcePodmiotAdres.DataSource = typeof(dorvaRel.ORM.Models.Ogolne.PodmiotAdres);
            // 
            // textEditKodPocztowy
            // 
            this.textEditKodPocztowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "KodPocztowy", true));
            this.textEditKodPocztowy.Location = new System.Drawing.Point(100, 214);
            this.textEditKodPocztowy.Name = "textEditKodPocztowy";
            this.textEditKodPocztowy.Size = new System.Drawing.Size(61, 20);
            this.textEditKodPocztowy.StyleController = this.layoutControlMain;
            this.textEditKodPocztowy.TabIndex = 16;
            // 
            // textEditNrLokalu
            // 
            this.textEditNrLokalu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "NrLokalu", true));
            this.textEditNrLokalu.Location = new System.Drawing.Point(241, 190);
            this.textEditNrLokalu.Name = "textEditNrLokalu";
            this.textEditNrLokalu.Size = new System.Drawing.Size(62, 20);
            this.textEditNrLokalu.StyleController = this.layoutControlMain;
            this.textEditNrLokalu.TabIndex = 15;
            // 
            // textEditNrDomu
            // 
            this.textEditNrDomu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "NrDomu", true));
            this.textEditNrDomu.Location = new System.Drawing.Point(100, 190);
            this.textEditNrDomu.Name = "textEditNrDomu";
            this.textEditNrDomu.Size = new System.Drawing.Size(61, 20);
            this.textEditNrDomu.StyleController = this.layoutControlMain;
            this.textEditNrDomu.TabIndex = 14;
            // 
            // textEditUlica
            // 
            this.textEditUlica.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Ulica", true));
            this.textEditUlica.Location = new System.Drawing.Point(100, 166);
            this.textEditUlica.Name = "textEditUlica";
            this.textEditUlica.Size = new System.Drawing.Size(203, 20);
            this.textEditUlica.StyleController = this.layoutControlMain;
            this.textEditUlica.TabIndex = 13;
            // 
            // textEditMiejscowosc
            // 
            this.textEditMiejscowosc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Miejscowosc", true));
            this.textEditMiejscowosc.Location = new System.Drawing.Point(100, 142);
            this.textEditMiejscowosc.Name = "textEditMiejscowosc";
            this.textEditMiejscowosc.Size = new System.Drawing.Size(203, 20);
            this.textEditMiejscowosc.StyleController = this.layoutControlMain;
            this.textEditMiejscowosc.TabIndex = 12;
            // 
            // textEditGmina
            // 
            this.textEditGmina.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Gmina", true));
            this.textEditGmina.Location = new System.Drawing.Point(100, 118);
            this.textEditGmina.Name = "textEditGmina";
            this.textEditGmina.Size = new System.Drawing.Size(203, 20);
            this.textEditGmina.StyleController = this.layoutControlMain;
            this.textEditGmina.TabIndex = 11;
            // 
            // textEditPowiat
            // 
            this.textEditPowiat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Powiat", true));
            this.textEditPowiat.Location = new System.Drawing.Point(100, 94);
            this.textEditPowiat.Name = "textEditPowiat";
            this.textEditPowiat.Size = new System.Drawing.Size(203, 20);
            this.textEditPowiat.StyleController = this.layoutControlMain;
            this.textEditPowiat.TabIndex = 10;
            // 
            // comboBoxEditWojewodztwo
            // 
            this.comboBoxEditWojewodztwo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "Wojewodztwo", true));
            this.comboBoxEditWojewodztwo.Location = new System.Drawing.Point(100, 70);
            this.comboBoxEditWojewodztwo.Name = "comboBoxEditWojewodztwo";
            this.comboBoxEditWojewodztwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWojewodztwo.Size = new System.Drawing.Size(203, 20);
            this.comboBoxEditWojewodztwo.StyleController = this.layoutControlMain;
            this.comboBoxEditWojewodztwo.TabIndex = 9;
            // 
            // textEditKodUS
            // 
            this.textEditKodUS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "UrzadSkarbowyKod", true));
            this.textEditKodUS.Location = new System.Drawing.Point(100, 118);
            this.textEditKodUS.Name = "textEditKodUS";
            this.textEditKodUS.Size = new System.Drawing.Size(203, 20);
            this.textEditKodUS.StyleController = this.layoutControlMain;
            this.textEditKodUS.TabIndex = 8;
            // 
            // textEditRegon
            // 
            this.textEditRegon.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "REGON", true));
            this.textEditRegon.Location = new System.Drawing.Point(100, 94);
            this.textEditRegon.Name = "textEditRegon";
            this.textEditRegon.Size = new System.Drawing.Size(203, 20);
            this.textEditRegon.StyleController = this.layoutControlMain;
            this.textEditRegon.TabIndex = 7;
            // 
            // textEditNIP
            // 
            this.textEditNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "NIP", true));
            this.textEditNIP.Location = new System.Drawing.Point(100, 70);
            this.textEditNIP.Name = "textEditNIP";
            this.textEditNIP.Size = new System.Drawing.Size(203, 20);
            this.textEditNIP.StyleController = this.layoutControlMain;
            this.textEditNIP.TabIndex = 6;
            // 
            // textEditKodKraju
            // 
            this.textEditKodKraju.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiotAdres, "KodKraju", true));
            this.textEditKodKraju.Location = new System.Drawing.Point(100, 46);
            this.textEditKodKraju.Name = "textEditKodKraju";
            this.textEditKodKraju.Size = new System.Drawing.Size(203, 20);
            this.textEditKodKraju.StyleController = this.layoutControlMain;
            this.textEditKodKraju.TabIndex = 5;
            // 
            // textEditNazwa
            // 
            this.textEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourcePodmiot, "Nazwa", true));
            this.textEditNazwa.Location = new System.Drawing.Point(100, 46);
            this.textEditNazwa.Name = "textEditNazwa";
            this.textEditNazwa.Size = new System.Drawing.Size(203, 20);
            this.textEditNazwa.StyleController = this.layoutControlMain;
            this.textEditNazwa.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(327, 258);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupPodmiotAdres;
            this.tabbedControlGroup1.SelectedTabPageIndex = 2;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(307, 238);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDanePodmiotu,
            this.layoutControlGroupDanePodmiotuOsobyFizycznej,
            this.layoutControlGroupPodmiotAdres});
            // 
            // layoutControlGroupDanePodmiotu
            // 
            this.layoutControlGroupDanePodmiotu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNazwa,
            this.layoutControlItemNIP,
            this.layoutControlItemRegon,
            this.layoutControlItemKodUS,
            this.emptySpaceItem1,
            this.layoutControlItemEmail});
            this.layoutControlGroupDanePodmiotu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodmiotu.Name = "layoutControlGroupDanePodmiotu";
            this.layoutControlGroupDanePodmiotu.Size = new System.Drawing.Size(283, 192);
            this.layoutControlGroupDanePodmiotu.Text = "Dane podmiotu";
            // 
            // layoutControlItemNazwa
            // 
            this.layoutControlItemNazwa.Control = this.textEditNazwa;
            this.layoutControlItemNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNazwa.Name = "layoutControlItemNazwa";
            this.layoutControlItemNazwa.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemNazwa.Text = "Nazwa";
            this.layoutControlItemNazwa.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemNIP
            // 
            this.layoutControlItemNIP.Control = this.textEditNIP;
            this.layoutControlItemNIP.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNIP.Name = "layoutControlItemNIP";
            this.layoutControlItemNIP.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemNIP.Text = "NIP";
            this.layoutControlItemNIP.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemRegon
            // 
            this.layoutControlItemRegon.Control = this.textEditRegon;
            this.layoutControlItemRegon.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemRegon.Name = "layoutControlItemRegon";
            this.layoutControlItemRegon.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemRegon.Text = "Regon";
            this.layoutControlItemRegon.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemKodUS
            // 
            this.layoutControlItemKodUS.Control = this.textEditKodUS;
            this.layoutControlItemKodUS.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemKodUS.Name = "layoutControlItemKodUS";
            this.layoutControlItemKodUS.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemKodUS.Text = "Kod US";
            this.layoutControlItemKodUS.TextSize = new System.Drawing.Size(73, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 120);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(283, 72);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemEmail
            // 
            this.layoutControlItemEmail.Control = this.textEditEmail;
            this.layoutControlItemEmail.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemEmail.Name = "layoutControlItemEmail";
            this.layoutControlItemEmail.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemEmail.Text = "Email";
            this.layoutControlItemEmail.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlGroupDanePodmiotuOsobyFizycznej
            // 
            this.layoutControlGroupDanePodmiotuOsobyFizycznej.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemImie,
            this.layoutControlItemNazwisko,
            this.emptySpaceItem2,
            this.layoutControlItemDataUrodzenia});
            this.layoutControlGroupDanePodmiotuOsobyFizycznej.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodmiotuOsobyFizycznej.Name = "layoutControlGroupDanePodmiotuOsobyFizycznej";
            this.layoutControlGroupDanePodmiotuOsobyFizycznej.Size = new System.Drawing.Size(283, 192);
            this.layoutControlGroupDanePodmiotuOsobyFizycznej.Text = "Dane podmiotu (osoby fizycznej)";
            // 
            // layoutControlItemImie
            // 
            this.layoutControlItemImie.Control = this.textEditImie;
            this.layoutControlItemImie.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImie.Name = "layoutControlItemImie";
            this.layoutControlItemImie.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemImie.Text = "Imię";
            this.layoutControlItemImie.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemNazwisko
            // 
            this.layoutControlItemNazwisko.Control = this.textEditNazwisko;
            this.layoutControlItemNazwisko.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNazwisko.Name = "layoutControlItemNazwisko";
            this.layoutControlItemNazwisko.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemNazwisko.Text = "Nazwisko";
            this.layoutControlItemNazwisko.TextSize = new System.Drawing.Size(73, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 72);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(283, 120);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDataUrodzenia
            // 
            this.layoutControlItemDataUrodzenia.Control = this.dateEditDataUrodzenia;
            this.layoutControlItemDataUrodzenia.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDataUrodzenia.Name = "layoutControlItemDataUrodzenia";
            this.layoutControlItemDataUrodzenia.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemDataUrodzenia.Text = "Data urodzenia";
            this.layoutControlItemDataUrodzenia.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlGroupPodmiotAdres
            // 
            this.layoutControlGroupPodmiotAdres.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKodKraju,
            this.layoutControlItemWojewodztwo,
            this.layoutControlItemPowiat,
            this.layoutControlItemGmina,
            this.layoutControlItemMiejscowosc,
            this.layoutControlItemUlica,
            this.layoutControlItemNrDomu,
            this.layoutControlItemNrLokalu,
            this.layoutControlItemKodPocztowy,
            this.layoutControlItemPoczta});
            this.layoutControlGroupPodmiotAdres.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPodmiotAdres.Name = "layoutControlGroupPodmiotAdres";
            this.layoutControlGroupPodmiotAdres.Size = new System.Drawing.Size(283, 192);
            this.layoutControlGroupPodmiotAdres.Text = "Adres podmiotu";
            // 
            // layoutControlItemKodKraju
            // 
            this.layoutControlItemKodKraju.Control = this.textEditKodKraju;
            this.layoutControlItemKodKraju.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKodKraju.Name = "layoutControlItemKodKraju";
            this.layoutControlItemKodKraju.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemKodKraju.Text = "Kod kraju";
            this.layoutControlItemKodKraju.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemWojewodztwo
            // 
            this.layoutControlItemWojewodztwo.Control = this.comboBoxEditWojewodztwo;
            this.layoutControlItemWojewodztwo.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemWojewodztwo.Name = "layoutControlItemWojewodztwo";
            this.layoutControlItemWojewodztwo.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemWojewodztwo.Text = "Województwo";
            this.layoutControlItemWojewodztwo.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemPowiat
            // 
            this.layoutControlItemPowiat.Control = this.textEditPowiat;
            this.layoutControlItemPowiat.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemPowiat.Name = "layoutControlItemPowiat";
            this.layoutControlItemPowiat.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemPowiat.Text = "Powiat";
            this.layoutControlItemPowiat.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemGmina
            // 
            this.layoutControlItemGmina.Control = this.textEditGmina;
            this.layoutControlItemGmina.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemGmina.Name = "layoutControlItemGmina";
            this.layoutControlItemGmina.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemGmina.Text = "Gmina";
            this.layoutControlItemGmina.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemMiejscowosc
            // 
            this.layoutControlItemMiejscowosc.Control = this.textEditMiejscowosc;
            this.layoutControlItemMiejscowosc.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemMiejscowosc.Name = "layoutControlItemMiejscowosc";
            this.layoutControlItemMiejscowosc.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemMiejscowosc.Text = "Miejscowość";
            this.layoutControlItemMiejscowosc.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemUlica
            // 
            this.layoutControlItemUlica.Control = this.textEditUlica;
            this.layoutControlItemUlica.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemUlica.Name = "layoutControlItemUlica";
            this.layoutControlItemUlica.Size = new System.Drawing.Size(283, 24);
            this.layoutControlItemUlica.Text = "Ulica";
            this.layoutControlItemUlica.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemNrDomu
            // 
            this.layoutControlItemNrDomu.Control = this.textEditNrDomu;
            this.layoutControlItemNrDomu.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItemNrDomu.Name = "layoutControlItemNrDomu";
            this.layoutControlItemNrDomu.Size = new System.Drawing.Size(141, 24);
            this.layoutControlItemNrDomu.Text = "Nr domu";
            this.layoutControlItemNrDomu.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemNrLokalu
            // 
            this.layoutControlItemNrLokalu.Control = this.textEditNrLokalu;
            this.layoutControlItemNrLokalu.Location = new System.Drawing.Point(141, 144);
            this.layoutControlItemNrLokalu.Name = "layoutControlItemNrLokalu";
            this.layoutControlItemNrLokalu.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItemNrLokalu.Text = "Nr lokalu";
            this.layoutControlItemNrLokalu.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemKodPocztowy
            // 
            this.layoutControlItemKodPocztowy.Control = this.textEditKodPocztowy;
            this.layoutControlItemKodPocztowy.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItemKodPocztowy.Name = "layoutControlItemKodPocztowy";
            this.layoutControlItemKodPocztowy.Size = new System.Drawing.Size(141, 24);
            this.layoutControlItemKodPocztowy.Text = "Kod pocztowy";
            this.layoutControlItemKodPocztowy.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItemPoczta
            // 
            this.layoutControlItemPoczta.Control = this.textEditPoczta;
            this.layoutControlItemPoczta.Location = new System.Drawing.Point(141, 168);
            this.layoutControlItemPoczta.Name = "layoutControlItemPoczta";
            this.layoutControlItemPoczta.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItemPoczta.Text = "Poczta";
            this.layoutControlItemPoczta.TextSize = new System.Drawing.Size(73, 13);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlPodmiot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlPodmiot";
            this.Size = new System.Drawing.Size(344, 200);
            this.Load += new System.EventHandler(this.XtraUserControlPodmiot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePodmiot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPoczta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePodmiotAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodPocztowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLokalu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrDomu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUlica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiejscowosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGmina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPowiat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWojewodztwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodUS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodKraju.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRegon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodUS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobyFizycznej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodKraju)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWojewodztwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPowiat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGmina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiejscowosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLokalu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodPocztowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPoczta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
