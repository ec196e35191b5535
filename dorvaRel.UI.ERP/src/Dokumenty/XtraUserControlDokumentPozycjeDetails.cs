/*
 * A document-positions editor built from DevExpress layout items. It holds a grid of current
 * positions, a read-only grid of pre-correction positions on a second tab, and a VAT-rate summary
 * grid. A bottom row lets the user pick an assortment item, a warehouse and a price list. Load
 * fills the lookup lists. LoadData then binds a DokumentDetails, picks default price list and
 * warehouse by the document type code, and shows or hides the tab headers and VAT summary. Adding
 * a position builds a DokumentPozycja, appends it to the main grid, recomputes the VAT summary and
 * raises AsortymentAdded. DokumentDetails and the four dictionary lists are shared by every step
 * after Load.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Asortyment;
using dorvaRel.ORM.Models.Cennik;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI.ERP.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;



namespace dorvaRel.UI.ERP.Dokumenty
{
  public class XtraUserControlDokumentPozycjeDetails : MyXtraUserControl
  {
    /// <summary>
    /// Dictionary lists are loaded once in Load and sorted by position. The price-list and
    /// warehouse lists also feed the lookups, and SetDefaults reads their Kod values.
    /// </summary>
    List<ORM.Models.Ustawienia.Slownik> _slownikStawkaVat;
    List<ORM.Models.Ustawienia.Slownik> _slownikJednostkaMiary;
    /// <summary>
    /// SetDefaults reads this list, so LoadData must not run before Load has filled it.
    /// </summary>
    List<ORM.Models.Ustawienia.Slownik> _slownikCennik;
    /// <summary>
    /// Gets an extra "-" entry from MakeNullable in FillSlowniki, so the user can clear the
    /// warehouse choice.
    /// </summary>
    List<ORM.Models.Ustawienia.Slownik> _slownikMagazyn;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraLayout.LayoutControl layoutControlMain;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
    private dorvaRel.UI.ERP.Magazyn.XtraUserControlAsortymentChooser xtraUserControlAsortymentChooser1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAsortymentAdd;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditCennik;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCennik;
    private MyXtraGridControl myXtraGridControlStawkiVatList;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewStawkiVatList;
    private System.Windows.Forms.BindingSource dokumentPozycjaVatBindingSource;
    private DevExpress.XtraGrid.Columns.GridColumn colStawkaVatNazwa;
    private DevExpress.XtraGrid.Columns.GridColumn colWartoscNetto1;
    private DevExpress.XtraGrid.Columns.GridColumn colWartoscBrutto1;
    private DevExpress.XtraGrid.Columns.GridColumn colWartoscVat;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupPozycje;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPozycjeKorygowane;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPozycje;
    private XtraUserControlDokumentPozycjeGrid xtraUserControlDokumentPozycjeGrid;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPozycjeGrid;
    private XtraUserControlDokumentPozycjeGrid xtraUserControlDokumentPozycjeKorygowaneGrid;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditMagazyn;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMagazyn;
    private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
    private DevExpress.XtraBars.PopupMenu popupMenuAdd;
    private DevExpress.XtraBars.BarButtonItem barButtonItemAddPozycjeZKatalogu;
    private DevExpress.XtraBars.BarButtonItem barButtonItemAddPozycjeSpozaKatalogu;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraLayout.SplitterItem splitterItemGridPozycjeGridStawkiVAT;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStawkiVatGrid;

    public XtraUserControlDokumentPozycjeDetails()
    {
      InitializeComponent();
    }

    private void XtraUserControlDokumentPozycjaList_Load(object sender, EventArgs e)
    {
      // In the designer there is no repository or configuration, so no lookup data is loaded
      // there.
      if (dorvaRelUI.IsDesignMode)
        return;

      // Any change in the main positions grid recomputes the VAT summary through UpdateVatSummary.
      xtraUserControlDokumentPozycjeGrid.DokumentPozycjeChanged += XtraUserControlDokumentPozycje1_DokumentPozycjeChanged;

      FillSlowniki();
      InitControls();
    }

    public XtraUserControlDokumentPozycjeGrid XtraUserControlDokumentPozycjeGrid => xtraUserControlDokumentPozycjeGrid;
    public XtraUserControlDokumentPozycjeGrid XtraUserControlDokumentPozycjeKorygowaneGrid => xtraUserControlDokumentPozycjeKorygowaneGrid;

    public class AsortymentAddedEA : EventArgs
    {
      public DokumentPozycja DokumentPozycja { get; set; }
    }

    public delegate void AsortymentAddedEH(object sender, AsortymentAddedEA e);

    public event AsortymentAddedEH AsortymentAdded;

    /// <summary>
    /// Raised after a position is added from either path, once the grid and VAT summary have been
    /// refreshed.
    /// </summary>
    protected void OnAsortymentAdded(DokumentPozycja dp)
    {
      AsortymentAdded?.Invoke(this, new AsortymentAddedEA { DokumentPozycja = dp });
    }

    /// <summary>
    /// The corrected-positions grid is read-only whatever the argument. The adding row (chooser,
    /// warehouse, price list, button) is hidden entirely in read-only mode rather than disabled.
    /// </summary>
    public override void SetReadOnly(bool readOnly)
    {
      layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
      xtraUserControlDokumentPozycjeGrid.SetReadOnly(readOnly);
      xtraUserControlDokumentPozycjeKorygowaneGrid.SetReadOnly(true);

      // The VAT summary is computed, so it is never editable.
      gridViewStawkiVatList.OptionsBehavior.Editable = false;
      layoutControlItemAdd.Visibility = readOnly ? LayoutVisibility.Never : LayoutVisibility.Always;

      layoutControlItemAsortymentAdd.Visibility = readOnly ? LayoutVisibility.Never : LayoutVisibility.Always;
      layoutControlItemMagazyn.Visibility = readOnly ? LayoutVisibility.Never : LayoutVisibility.Always;
      layoutControlItemCennik.Visibility = readOnly ? LayoutVisibility.Never : LayoutVisibility.Always;

      xtraUserControlAsortymentChooser1.SetReadOnly(readOnly);
    }

    private void FillSlowniki()
    {
      _slownikStawkaVat = ORM.Helpers.SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT"), true);
      _slownikJednostkaMiary = ORM.Helpers.SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY"), true);
      _slownikCennik = ORM.Helpers.SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("CENNIKI"), true);
      _slownikMagazyn = ORM.Helpers.SlownikHelper.OrderByPozycja(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY"), true);

      // Runs after sorting, so the "-" entry is not reordered by OrderByPozycja.
      ORM.Helpers.SlownikHelper.MakeNullable(_slownikMagazyn, "-");

      lookUpEditCennik.Properties.DataSource = _slownikCennik;
      lookUpEditCennik.Properties.DisplayMember = "Wartosc";
      lookUpEditCennik.Properties.ValueMember = "Id";

      lookUpEditMagazyn.Properties.DataSource = _slownikMagazyn;
      lookUpEditMagazyn.Properties.DisplayMember = "Wartosc";
      lookUpEditMagazyn.Properties.ValueMember = "Id";
    }

    private void InitControls()
    {
      xtraUserControlDokumentPozycjeKorygowaneGrid.SetReadOnly(true);
    }

    private void SetDefaults()
    {
      // Sales-side codes take the configured sales price list and warehouse, and purchase-side
      // codes take the purchase ones. Any other code leaves both lookups as they were.
      // SingleOrDefault throws if two dictionary entries share the configured code.
      if (DokumentDetails.TypDokumentuKod == "FVS" || DokumentDetails.TypDokumentuKod == "FVSK" || DokumentDetails.TypDokumentuKod == "FS" || DokumentDetails.TypDokumentuKod == "FSK" || DokumentDetails.TypDokumentuKod == "PVS" || DokumentDetails.TypDokumentuKod == "PROV" || DokumentDetails.TypDokumentuKod == "PRO")
      {
        lookUpEditCennik.EditValue = _slownikCennik.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.CennikKodSprzedaz).Select(s => s.Id).SingleOrDefault();
        lookUpEditMagazyn.EditValue = _slownikMagazyn.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.MagazynKodSprzedaz).Select(s => s.Id).SingleOrDefault();
      }
      else if (DokumentDetails.TypDokumentuKod == "FVZ" || DokumentDetails.TypDokumentuKod == "FVZK" || DokumentDetails.TypDokumentuKod == "FZ" || DokumentDetails.TypDokumentuKod == "FZK")
      {
        lookUpEditCennik.EditValue = _slownikCennik.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.CennikKodZakup).Select(s => s.Id).SingleOrDefault();
        lookUpEditMagazyn.EditValue = _slownikMagazyn.Where(w => w.Kod == ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings.MagazynKodZakup).Select(s => s.Id).SingleOrDefault();
      }

      // Fallback: if no default was found, the first price list in sorted order is chosen, so a
      // non-empty price list always has a selection.
      if (lookUpEditCennik.EditValue == null && _slownikCennik.Count > 0) lookUpEditCennik.EditValue = _slownikCennik[0].Id;
    }

    protected DokumentDetails DokumentDetails { get; private set; }

    /// <summary>
    /// Call after Load. SetDefaults and SetGUIControlsBasedOnTypDokumentu both dereference
    /// DokumentDetails and the dictionary lists.
    /// </summary>
    public void LoadData(DokumentDetails dd)
    {
      DokumentDetails = dd;

      xtraUserControlDokumentPozycjeGrid.LoadData(dd, dd.Pozycje);
      xtraUserControlDokumentPozycjeKorygowaneGrid.LoadData(dd, dd.PozycjeKorygowane);

      SetDefaults();
      SetGUIControlsBasedOnTypDokumentu();
    }

    private void SetGUIControlsBasedOnTypDokumentu()
    {
      // Correction codes show the tab headers, so the pre-correction grid can be reached. For
      // other codes the headers are hidden and only the first tab is seen.
      if (DokumentDetails.TypDokumentuKod == "FVSK" || DokumentDetails.TypDokumentuKod == "FSK" || DokumentDetails.TypDokumentuKod == "FVZK" || DokumentDetails.TypDokumentuKod == "FZK")
      {
        tabbedControlGroupPozycje.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
      }
      else
      {
        tabbedControlGroupPozycje.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
      }

      // For these codes the VAT grid is hidden and its height is added to the positions grid.
      // Other codes show it and fill it at once.
      if (DokumentDetails.TypDokumentuKod == "FS" || DokumentDetails.TypDokumentuKod == "FSK" || DokumentDetails.TypDokumentuKod == "FZ" || DokumentDetails.TypDokumentuKod == "FZK" || DokumentDetails.TypDokumentuKod == "PRO")
      {
        layoutControlItemStawkiVatGrid.Visibility = LayoutVisibility.Never;
        layoutControlItemPozycjeGrid.Height += layoutControlItemStawkiVatGrid.Height;
      }
      else
      {
        layoutControlItemStawkiVatGrid.Visibility = LayoutVisibility.Always;
        UpdateVatSummary();
      }
    }

    /// <summary>
    /// Refreshes only the main grid. The corrected grid is read-only and never receives new items
    /// here.
    /// </summary>
    public void RefreshData()
    {
      xtraUserControlDokumentPozycjeGrid.RefreshData();
      UpdateVatSummary();
    }

    private void XtraUserControlDokumentPozycjaList_Validating(object sender, CancelEventArgs e)
    {
      // Cancelling keeps focus on this control while the positions grid reports invalid data.
      e.Cancel = !xtraUserControlDokumentPozycjeGrid.ValidateData();
    }

    /// <summary>
    /// Catalog path. With an item chosen, it checks the warehouse rules and builds a priced
    /// position. With nothing chosen, it offers the off-catalog path instead.
    /// </summary>
    private void DodajPozycjeZKatalogu()
    {
      if (xtraUserControlDokumentPozycjeGrid.IsReadOnlyMode)
        return;

      var asortymentChooser = xtraUserControlAsortymentChooser1.Asortyment;
      if (asortymentChooser != null)
      {
        // Reloads the item by Id from the repository. If that returns null, nothing happens and no
        // message is shown.
        var a = dorvaRelRepository.Instance.Asortyment.GetAsortymentById(asortymentChooser.Id);
        if (a != null)
        {
          // "as int?" yields null when the lookup holds no int value, for example an empty
          // selection.
          int? mid = lookUpEditMagazyn.EditValue as int?;

          // The item proceeds if it is non-stock, a warehouse is picked, or the forced-warehouse
          // setting is off. Example: a stock item, no warehouse and the setting on fails all three
          // and falls to the message at the else branch.
          if (a.Niemagazynowany || mid.HasValue || !ConfigurationManager.Instance.DokumentyHandloweWalidacjaSettings.WymuszajWyborMagazynu)
          {
            if (a.Niemagazynowany)
            {
              // Non-stock items never carry a source warehouse, even if one is selected.
              mid = null;
            }
            else if (mid.HasValue)
            {
              // When the item is not yet registered in the chosen warehouse, the user may register
              // it with quantity 0. Declining still adds the position, but without a warehouse.
              if (!dorvaRelRepository.Instance.Magazyn.CzyAsortymentWprowadzonyNaMagazyn(mid.Value, a.Id))
              {
                if (XtraMessageBox.Show("Czy chcesz wprowadzić wybrany asortyment - '" + a.Nazwa + "' na magazyn '" + lookUpEditMagazyn.Text + "'?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                  dorvaRelRepository.Instance.Magazyn.WprowadzAsortymentNaMagazyn(mid.Value, a.Id, 0.0M);
                }
                else
                {
                  mid = null;
                }
              }
            }


            var cennikId = lookUpEditCennik.EditValue as int?;

            // With no price list selected, -1 is passed as the price-list id.
            var ac = dorvaRelRepository.Instance.Cenniki.GetAsortymentCena(a.Id, cennikId ?? -1);

            // The VAT rate depends on both the item and the document type code.
            var v = dorvaRelRepository.Instance.Asortyment.GetAsortymentStawkaVatEntityForDokument(a, DokumentDetails.TypDokumentuKod);

            // Quantity is 1, so each value equals its unit price. Example: CenaNetto 12.50 gives
            // WartoscNetto 12.50.
            DokumentPozycja dp = new DokumentPozycja
            {
              Id = -1,
              AsortymentId = a.Id,
              Nazwa = a.Nazwa,
              PKWIU = a.PKWiU,
              Ilosc = 1.0m,
              JednostkaMiaryId = a.JednostkaMiaryId,

              StawkaVatId = v.Id,
              StawkaVatKod = v.Kod,
              StawkaVatWartosc = v.Wartosc,
              StawkaVat = DokumentPozycja.GetStawkaVatValue(v.Id, v.Wartosc),

              CenaNabycia = 0.0m,
              CenaNetto = ac.CenaNetto,
              CenaBrutto = ac.CenaBrutto,

              WartoscNetto = ac.CenaNetto * 1.0m,
              WartoscBrutto = ac.CenaBrutto * 1.0m,

              MagazynZrodlowyId = mid
            };

            // Order matters. The item is added, then totals are refreshed, then listeners are
            // notified, so handlers of AsortymentAdded see updated totals.
            xtraUserControlDokumentPozycjeGrid.AddItem(dp);
            RefreshData();

            OnAsortymentAdded(dp);

            // Clearing the chooser means a second click without a new pick goes to the off-catalog
            // prompt.
            xtraUserControlAsortymentChooser1.ClearData();
          }
          else
          {
            XtraMessageBox.Show("Wybierz magazyn źródłowy / docelowy dla wybranego asortymentu.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      else
      {
        // The default button is No, so pressing Enter does not add an off-catalog line.
        if (XtraMessageBox.Show(this, "Czy chcesz dodać pozycję niepowiązaną z katalogiem asortymentu?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          DodajPozycjeSpozaKatalogu();
        }
      }
    }


    /// <summary>
    /// Builds a blank position with no assortment link: zero prices, no warehouse, the "szt" unit
    /// and the "23" VAT entry from the dictionaries. If either entry is absent, its fields stay
    /// null.
    /// </summary>
    private void DodajPozycjeSpozaKatalogu()
    {
      if (xtraUserControlDokumentPozycjeGrid.IsReadOnlyMode)
        return;

      var sj = _slownikJednostkaMiary.Where(w => w.Kod == "szt").SingleOrDefault();
      // SingleOrDefault returns null when no entry has this code, and throws if several do.
      var s23 = _slownikStawkaVat.Where(w => w.Kod == "23").SingleOrDefault();

      var nazwa = xtraUserControlAsortymentChooser1.AsortymentDisplayText?? "";
      nazwa = "Nazwa asortymentu";

      DokumentPozycja dp = new DokumentPozycja
      {
        Id = -1,
        AsortymentId = null,
        Nazwa = nazwa,
        PKWIU = "",
        Ilosc = 1.0m,
        JednostkaMiaryId = sj?.Id,

        StawkaVatId = s23?.Id,
        StawkaVatKod = s23?.Kod,
        StawkaVatWartosc = s23?.Wartosc,
        StawkaVat = DokumentPozycja.GetStawkaVatValue(s23?.Id, s23?.Wartosc),

        CenaNabycia = 0.0m,
        CenaNetto = 0.0m,
        CenaBrutto = 0.0m,

        WartoscNetto = 0.0m,
        WartoscBrutto = 0.0m,

        MagazynZrodlowyId = null
      };

      xtraUserControlDokumentPozycjeGrid.AddItem(dp);
      RefreshData();

      OnAsortymentAdded(dp);

      xtraUserControlAsortymentChooser1.ClearData();

    }


    /// <summary>
    /// Clicking the button body takes the catalog path. The drop-down menu offers both paths
    /// explicitly.
    /// </summary>
    private void dropDownButtonAdd_Click(object sender, EventArgs e)
    {
      DodajPozycjeZKatalogu();
    }

    private void barButtonItemAddPozycjeZKatalogu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      DodajPozycjeZKatalogu();
    }

    private void barButtonItemAddPozycjeSpozaKatalogu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      DodajPozycjeSpozaKatalogu();
    }

    private void XtraUserControlDokumentPozycje1_DokumentPozycjeChanged(object sender, EventArgs e)
    {
      UpdateVatSummary();
    }

    private void UpdateVatSummary()
    {
      // Rebinds the summary to a freshly computed per-rate list taken from DokumentDetails. The
      // grid footers then sum net, VAT and gross over that list.
      dokumentPozycjaVatBindingSource.DataSource = DokumentDetails.GetPodsumowanieStawekVAT(false);
    }

    /// <summary>
    /// Disposes the designer container, which owns the popup menu, bar manager and binding source.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
      this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
      this.popupMenuAdd = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barButtonItemAddPozycjeZKatalogu = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemAddPozycjeSpozaKatalogu = new DevExpress.XtraBars.BarButtonItem();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.lookUpEditMagazyn = new DevExpress.XtraEditors.LookUpEdit();
      this.xtraUserControlDokumentPozycjeKorygowaneGrid = new XtraUserControlDokumentPozycjeGrid();
      this.xtraUserControlDokumentPozycjeGrid = new XtraUserControlDokumentPozycjeGrid();
      this.myXtraGridControlStawkiVatList = new MyXtraGridControl();
      this.dokumentPozycjaVatBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.gridViewStawkiVatList = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colStawkaVatNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colWartoscVat = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colWartoscNetto1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colWartoscBrutto1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.lookUpEditCennik = new DevExpress.XtraEditors.LookUpEdit();
      this.xtraUserControlAsortymentChooser1 = new dorvaRel.UI.ERP.Magazyn.XtraUserControlAsortymentChooser();
      this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItemAsortymentAdd = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemCennik = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.tabbedControlGroupPozycje = new DevExpress.XtraLayout.TabbedControlGroup();
      this.layoutControlGroupPozycje = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItemPozycjeGrid = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroupPozycjeKorygowane = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemMagazyn = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
      this.splitterItemGridPozycjeGridStawkiVAT = new DevExpress.XtraLayout.SplitterItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItemStawkiVatGrid = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
      this.layoutControlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazyn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlStawkiVatList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dokumentPozycjaVatBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewStawkiVatList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennik.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsortymentAdd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennik)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupPozycje)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozycje)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPozycjeGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozycjeKorygowane)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitterItemGridPozycjeGridStawkiVAT)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkiVatGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // layoutControlMain
      // 
      this.layoutControlMain.AllowCustomization = false;
      this.layoutControlMain.Controls.Add(this.dropDownButtonAdd);
      this.layoutControlMain.Controls.Add(this.lookUpEditMagazyn);
      this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentPozycjeKorygowaneGrid);
      this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentPozycjeGrid);
      this.layoutControlMain.Controls.Add(this.myXtraGridControlStawkiVatList);
      this.layoutControlMain.Controls.Add(this.lookUpEditCennik);
      this.layoutControlMain.Controls.Add(this.xtraUserControlAsortymentChooser1);
      this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
      this.layoutControlMain.Name = "layoutControlMain";
      this.layoutControlMain.Root = this.layoutControlGroupMain;
      this.layoutControlMain.Size = new System.Drawing.Size(600, 300);
      this.layoutControlMain.TabIndex = 0;
      this.layoutControlMain.Text = "Okno";
      // 
      // dropDownButtonAdd
      // 
      this.dropDownButtonAdd.DropDownControl = this.popupMenuAdd;
      this.dropDownButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
      this.dropDownButtonAdd.Location = new System.Drawing.Point(411, 266);
      this.dropDownButtonAdd.Name = "dropDownButtonAdd";
      this.dropDownButtonAdd.Size = new System.Drawing.Size(187, 32);
      this.dropDownButtonAdd.StyleController = this.layoutControlMain;
      this.dropDownButtonAdd.TabIndex = 12;
      this.dropDownButtonAdd.Text = "Dodaj pozycję na dokument";
      this.dropDownButtonAdd.Click += new System.EventHandler(this.dropDownButtonAdd_Click);
      // 
      // popupMenuAdd
      // 
      this.popupMenuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddPozycjeZKatalogu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddPozycjeSpozaKatalogu)});
      this.popupMenuAdd.Manager = this.barManager1;
      this.popupMenuAdd.Name = "popupMenuAdd";
      // 
      // barButtonItemAddPozycjeZKatalogu
      // 
      this.barButtonItemAddPozycjeZKatalogu.Caption = "z katalogu asortymentu";
      this.barButtonItemAddPozycjeZKatalogu.Id = 0;
      this.barButtonItemAddPozycjeZKatalogu.Name = "barButtonItemAddPozycjeZKatalogu";
      this.barButtonItemAddPozycjeZKatalogu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddPozycjeZKatalogu_ItemClick);
      // 
      // barButtonItemAddPozycjeSpozaKatalogu
      // 
      this.barButtonItemAddPozycjeSpozaKatalogu.Caption = "spoza katalogu asortymentu";
      this.barButtonItemAddPozycjeSpozaKatalogu.Id = 1;
      this.barButtonItemAddPozycjeSpozaKatalogu.Name = "barButtonItemAddPozycjeSpozaKatalogu";
      this.barButtonItemAddPozycjeSpozaKatalogu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddPozycjeSpozaKatalogu_ItemClick);
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAddPozycjeZKatalogu,
            this.barButtonItemAddPozycjeSpozaKatalogu});
      this.barManager1.MaxItemId = 2;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager1;
      this.barDockControlTop.Size = new System.Drawing.Size(600, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 300);
      this.barDockControlBottom.Manager = this.barManager1;
      this.barDockControlBottom.Size = new System.Drawing.Size(600, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Manager = this.barManager1;
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 300);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(600, 0);
      this.barDockControlRight.Manager = this.barManager1;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 300);
      // 
      // lookUpEditMagazyn
      // 
      this.lookUpEditMagazyn.Location = new System.Drawing.Point(159, 272);
      this.lookUpEditMagazyn.Name = "lookUpEditMagazyn";
      this.lookUpEditMagazyn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookUpEditMagazyn.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Magazyn")});
      this.lookUpEditMagazyn.Properties.NullText = "";
      this.lookUpEditMagazyn.Size = new System.Drawing.Size(122, 20);
      this.lookUpEditMagazyn.StyleController = this.layoutControlMain;
      this.lookUpEditMagazyn.TabIndex = 11;
      // 
      // xtraUserControlDokumentPozycjeKorygowaneGrid
      // 
      this.xtraUserControlDokumentPozycjeKorygowaneGrid.Location = new System.Drawing.Point(7, 29);
      this.xtraUserControlDokumentPozycjeKorygowaneGrid.Name = "xtraUserControlDokumentPozycjeKorygowaneGrid";
      this.xtraUserControlDokumentPozycjeKorygowaneGrid.Size = new System.Drawing.Size(586, 145);
      this.xtraUserControlDokumentPozycjeKorygowaneGrid.TabIndex = 10;
      // 
      // xtraUserControlDokumentPozycjeGrid
      // 
      this.xtraUserControlDokumentPozycjeGrid.Location = new System.Drawing.Point(7, 29);
      this.xtraUserControlDokumentPozycjeGrid.Name = "xtraUserControlDokumentPozycjeGrid";
      this.xtraUserControlDokumentPozycjeGrid.Size = new System.Drawing.Size(586, 145);
      this.xtraUserControlDokumentPozycjeGrid.TabIndex = 9;
      // 
      // myXtraGridControlStawkiVatList
      // 
      this.myXtraGridControlStawkiVatList.AllowCustomization = false;
      this.myXtraGridControlStawkiVatList.DataSource = this.dokumentPozycjaVatBindingSource;
      this.myXtraGridControlStawkiVatList.IMenuStripActionsOwner = null;
      this.myXtraGridControlStawkiVatList.KeepLookChanges = false;
      this.myXtraGridControlStawkiVatList.Location = new System.Drawing.Point(229, 190);
      this.myXtraGridControlStawkiVatList.MainView = this.gridViewStawkiVatList;
      this.myXtraGridControlStawkiVatList.Name = "myXtraGridControlStawkiVatList";
      this.myXtraGridControlStawkiVatList.Size = new System.Drawing.Size(369, 62);
      this.myXtraGridControlStawkiVatList.TabIndex = 8;
      this.myXtraGridControlStawkiVatList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStawkiVatList});
      // 
      // dokumentPozycjaVatBindingSource
      // 
      this.dokumentPozycjaVatBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.StawkaVATSuma);
      // 
      // gridViewStawkiVatList
      // 
      this.gridViewStawkiVatList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStawkaVatNazwa,
            this.colWartoscVat,
            this.colWartoscNetto1,
            this.colWartoscBrutto1});
      this.gridViewStawkiVatList.GridControl = this.myXtraGridControlStawkiVatList;
      this.gridViewStawkiVatList.Name = "gridViewStawkiVatList";
      this.gridViewStawkiVatList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridViewStawkiVatList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridViewStawkiVatList.OptionsBehavior.Editable = false;
      this.gridViewStawkiVatList.OptionsBehavior.ReadOnly = true;
      this.gridViewStawkiVatList.OptionsMenu.EnableColumnMenu = false;
      this.gridViewStawkiVatList.OptionsMenu.EnableFooterMenu = false;
      this.gridViewStawkiVatList.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridViewStawkiVatList.OptionsView.ShowFooter = true;
      this.gridViewStawkiVatList.OptionsView.ShowGroupPanel = false;
      // 
      // colStawkaVatNazwa
      // 
      this.colStawkaVatNazwa.Caption = "Stawka VAT";
      this.colStawkaVatNazwa.FieldName = "StawkaVatNazwa";
      this.colStawkaVatNazwa.Name = "colStawkaVatNazwa";
      this.colStawkaVatNazwa.Visible = true;
      this.colStawkaVatNazwa.VisibleIndex = 0;
      // 
      // colWartoscVat
      // 
      this.colWartoscVat.Caption = "Wartość VAT";
      this.colWartoscVat.FieldName = "WartoscVat";
      this.colWartoscVat.Name = "colWartoscVat";
      this.colWartoscVat.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscVat", "{0:N2}")});
      this.colWartoscVat.Visible = true;
      this.colWartoscVat.VisibleIndex = 2;
      // 
      // colWartoscNetto1
      // 
      this.colWartoscNetto1.Caption = "Wartość netto";
      this.colWartoscNetto1.FieldName = "WartoscNetto";
      this.colWartoscNetto1.Name = "colWartoscNetto1";
      this.colWartoscNetto1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscNetto", "{0:N2}")});
      this.colWartoscNetto1.Visible = true;
      this.colWartoscNetto1.VisibleIndex = 1;
      // 
      // colWartoscBrutto1
      // 
      this.colWartoscBrutto1.Caption = "Wartość brutto";
      this.colWartoscBrutto1.FieldName = "WartoscBrutto";
      this.colWartoscBrutto1.Name = "colWartoscBrutto1";
      this.colWartoscBrutto1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "WartoscBrutto", "{0:N2}")});
      this.colWartoscBrutto1.Visible = true;
      this.colWartoscBrutto1.VisibleIndex = 3;
      // 
      // lookUpEditCennik
      // 
      this.lookUpEditCennik.Location = new System.Drawing.Point(285, 272);
      this.lookUpEditCennik.Name = "lookUpEditCennik";
      this.lookUpEditCennik.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookUpEditCennik.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Cennik")});
      this.lookUpEditCennik.Properties.NullText = "Wg cennika";
      this.lookUpEditCennik.Size = new System.Drawing.Size(122, 20);
      this.lookUpEditCennik.StyleController = this.layoutControlMain;
      this.lookUpEditCennik.TabIndex = 7;
      // 
      // xtraUserControlAsortymentChooser1
      // 
      this.xtraUserControlAsortymentChooser1.Asortyment = null;
      this.xtraUserControlAsortymentChooser1.Location = new System.Drawing.Point(2, 272);
      this.xtraUserControlAsortymentChooser1.Name = "xtraUserControlAsortymentChooser1";
      this.xtraUserControlAsortymentChooser1.ShowAddButton = true;
      this.xtraUserControlAsortymentChooser1.Size = new System.Drawing.Size(153, 26);
      this.xtraUserControlAsortymentChooser1.TabIndex = 5;
      // 
      // layoutControlGroupMain
      // 
      this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
      this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroupMain.GroupBordersVisible = false;
      this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAsortymentAdd,
            this.layoutControlItemCennik,
            this.emptySpaceItem1,
            this.tabbedControlGroupPozycje,
            this.layoutControlItemMagazyn,
            this.layoutControlItemAdd,
            this.splitterItemGridPozycjeGridStawkiVAT,
            this.emptySpaceItem2,
            this.layoutControlItemStawkiVatGrid});
      this.layoutControlGroupMain.Name = "layoutControlGroupMain";
      this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroupMain.Size = new System.Drawing.Size(600, 300);
      this.layoutControlGroupMain.TextVisible = false;
      // 
      // layoutControlItemAsortymentAdd
      // 
      this.layoutControlItemAsortymentAdd.Control = this.xtraUserControlAsortymentChooser1;
      this.layoutControlItemAsortymentAdd.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
      this.layoutControlItemAsortymentAdd.CustomizationFormText = "layoutControlItem1";
      this.layoutControlItemAsortymentAdd.Location = new System.Drawing.Point(0, 254);
      this.layoutControlItemAsortymentAdd.Name = "layoutControlItemAsortymentAdd";
      this.layoutControlItemAsortymentAdd.Size = new System.Drawing.Size(157, 46);
      this.layoutControlItemAsortymentAdd.Text = "Wybierz towar lub usługę";
      this.layoutControlItemAsortymentAdd.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItemAsortymentAdd.TextSize = new System.Drawing.Size(122, 13);
      // 
      // layoutControlItemCennik
      // 
      this.layoutControlItemCennik.Control = this.lookUpEditCennik;
      this.layoutControlItemCennik.CustomizationFormText = "Cena";
      this.layoutControlItemCennik.Location = new System.Drawing.Point(283, 254);
      this.layoutControlItemCennik.Name = "layoutControlItemCennik";
      this.layoutControlItemCennik.Size = new System.Drawing.Size(126, 46);
      this.layoutControlItemCennik.Text = "Wg cennika";
      this.layoutControlItemCennik.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItemCennik.TextSize = new System.Drawing.Size(122, 13);
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
      this.emptySpaceItem1.Location = new System.Drawing.Point(409, 254);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(191, 10);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // tabbedControlGroupPozycje
      // 
      this.tabbedControlGroupPozycje.Location = new System.Drawing.Point(0, 0);
      this.tabbedControlGroupPozycje.Name = "tabbedControlGroupPozycje";
      this.tabbedControlGroupPozycje.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.tabbedControlGroupPozycje.SelectedTabPage = this.layoutControlGroupPozycje;
      this.tabbedControlGroupPozycje.SelectedTabPageIndex = 0;
      this.tabbedControlGroupPozycje.Size = new System.Drawing.Size(600, 181);
      this.tabbedControlGroupPozycje.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupPozycje,
            this.layoutControlGroupPozycjeKorygowane});
      // 
      // layoutControlGroupPozycje
      // 
      this.layoutControlGroupPozycje.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPozycjeGrid});
      this.layoutControlGroupPozycje.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroupPozycje.Name = "layoutControlGroupPozycje";
      this.layoutControlGroupPozycje.Size = new System.Drawing.Size(590, 149);
      this.layoutControlGroupPozycje.Text = "Pozycje aktualne - po korekcie";
      // 
      // layoutControlItemPozycjeGrid
      // 
      this.layoutControlItemPozycjeGrid.Control = this.xtraUserControlDokumentPozycjeGrid;
      this.layoutControlItemPozycjeGrid.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItemPozycjeGrid.Name = "layoutControlItemPozycjeGrid";
      this.layoutControlItemPozycjeGrid.Size = new System.Drawing.Size(590, 149);
      this.layoutControlItemPozycjeGrid.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemPozycjeGrid.TextVisible = false;
      // 
      // layoutControlGroupPozycjeKorygowane
      // 
      this.layoutControlGroupPozycjeKorygowane.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
      this.layoutControlGroupPozycjeKorygowane.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroupPozycjeKorygowane.Name = "layoutControlGroupPozycjeKorygowane";
      this.layoutControlGroupPozycjeKorygowane.Size = new System.Drawing.Size(590, 149);
      this.layoutControlGroupPozycjeKorygowane.Text = "Pozycje korygowane - przed korektą";
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.xtraUserControlDokumentPozycjeKorygowaneGrid;
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(590, 149);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextVisible = false;
      // 
      // layoutControlItemMagazyn
      // 
      this.layoutControlItemMagazyn.Control = this.lookUpEditMagazyn;
      this.layoutControlItemMagazyn.CustomizationFormText = "Magazyn";
      this.layoutControlItemMagazyn.Location = new System.Drawing.Point(157, 254);
      this.layoutControlItemMagazyn.Name = "layoutControlItemMagazyn";
      this.layoutControlItemMagazyn.Size = new System.Drawing.Size(126, 46);
      this.layoutControlItemMagazyn.Text = "Magazyn";
      this.layoutControlItemMagazyn.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItemMagazyn.TextSize = new System.Drawing.Size(122, 13);
      // 
      // layoutControlItemAdd
      // 
      this.layoutControlItemAdd.Control = this.dropDownButtonAdd;
      this.layoutControlItemAdd.Location = new System.Drawing.Point(409, 264);
      this.layoutControlItemAdd.Name = "layoutControlItemAdd";
      this.layoutControlItemAdd.Size = new System.Drawing.Size(191, 36);
      this.layoutControlItemAdd.Text = "Dodaj pozycję na dokument";
      this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemAdd.TextVisible = false;
      // 
      // splitterItemGridPozycjeGridStawkiVAT
      // 
      this.splitterItemGridPozycjeGridStawkiVAT.AllowHotTrack = true;
      this.splitterItemGridPozycjeGridStawkiVAT.CustomizationFormText = "Podzielnik";
      this.splitterItemGridPozycjeGridStawkiVAT.Location = new System.Drawing.Point(0, 181);
      this.splitterItemGridPozycjeGridStawkiVAT.Name = "splitterItemGridPozycjeGridStawkiVAT";
      this.splitterItemGridPozycjeGridStawkiVAT.Size = new System.Drawing.Size(600, 5);
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(0, 186);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(193, 68);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItemStawkiVatGrid
      // 
      this.layoutControlItemStawkiVatGrid.Control = this.myXtraGridControlStawkiVatList;
      this.layoutControlItemStawkiVatGrid.CustomizationFormText = "w tym";
      this.layoutControlItemStawkiVatGrid.Location = new System.Drawing.Point(193, 186);
      this.layoutControlItemStawkiVatGrid.Name = "layoutControlItemStawkiVatGrid";
      this.layoutControlItemStawkiVatGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 2);
      this.layoutControlItemStawkiVatGrid.Size = new System.Drawing.Size(407, 68);
      this.layoutControlItemStawkiVatGrid.Text = "w tym";
      this.layoutControlItemStawkiVatGrid.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.layoutControlItemStawkiVatGrid.TextSize = new System.Drawing.Size(29, 13);
      this.layoutControlItemStawkiVatGrid.TextToControlDistance = 5;
      // 
      // XtraUserControlDokumentPozycjeDetails
      // 
      this.Controls.Add(this.layoutControlMain);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "XtraUserControlDokumentPozycjeDetails";
      this.Size = new System.Drawing.Size(600, 300);
      this.Load += new System.EventHandler(this.XtraUserControlDokumentPozycjaList_Load);
      this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlDokumentPozycjaList_Validating);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
      this.layoutControlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazyn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlStawkiVatList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dokumentPozycjaVatBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewStawkiVatList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennik.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsortymentAdd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennik)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupPozycje)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozycje)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPozycjeGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozycjeKorygowane)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitterItemGridPozycjeGridStawkiVAT)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkiVatGrid)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
