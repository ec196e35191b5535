/*
 * Builds and fills a DevExpress printout of a sales VAT correction invoice. InitializeComponent
 * lays out a page header with seller, buyer and dates, then two detail report bands: one for the
 * items before correction and one for the items after. A footer carries payment data, annotations,
 * the VAT summary subreport and four optional sub-bands (notes, attributes, signatures, KSeF QR
 * codes). LoadData takes a ReportFakturaFVSK, binds its lists to those bands and subreports, and
 * decides visibility from the optional settings object or from which data is present. It also
 * fills every text and deletes one price column from the tables, so an instance's layout is built
 * for a single data load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using System.Linq;
using System.Windows.Forms;
using IReport;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.Configuration.Settings;

namespace dorvaRel.Reports
{
  /// <summary>
  /// Exposes this report through the IReport properties below, with the data loading inherited from
  /// MyXtraReportBase and overridden here.
  /// </summary>
  public class XtraReportFakturaFVSK : MyXtraReportBase, IReport.IReport
  {
    #region Constructor
    public XtraReportFakturaFVSK()
    {
      InitializeComponent();
    }
    #endregion Constructor

    public Guid ReportId
    {
      // Fixed identifier; the literal is parsed anew on each read but always yields the same
      // value.
      get { return new Guid("{C4CA5CB7-4C1D-4AA9-A249-04664AD8F14B}"); }
    }
    public string ReportGroupName
    {
      get { return "Moja firma"; }
    }
    public string ReportName
    {
      get { return "Faktura VAT korekta - sprzedaż"; }
    }

    public string ReportLayoutFile
    {
      get { return ""; }
    }

    /// <summary>
    /// Returns the report itself, so callers get this same instance through the interface.
    /// </summary>
    public IMyXtraReport Report
    {
      get { return this; }
    }

    public string DocumentName
    {
      get;
      set;
    }
    /// <summary>
    /// Passes a null configuration, so the visibility rules in the else branch of the two-argument
    /// overload apply.
    /// </summary>
    public override void LoadData(object o)
    {
      LoadData(o, null);
    }
    /// <summary>
    /// The cast throws InvalidCastException unless o is a ReportFakturaFVSK. A configuration of any
    /// other type becomes a null cfg and is treated like no configuration.
    /// </summary>
    public override void LoadData(object o, object configuration = null)
    {
      ReportFakturaFVSK src = (ReportFakturaFVSK)o;
      DokumentyHandloweWydrukiObrazySettings cfg = configuration as DokumentyHandloweWydrukiObrazySettings;
      // Drops the designer binding to bindingSourcePozycje; the main Detail band is hidden and
      // empty, so item rows come only from the two detail report bands filled next.
      this.DataSource = null;

      // The before-correction list goes to level 0 and the after-correction list to level 1, so
      // the old items print above the new ones.
      DetailReportPozycjeKorygowane.DataSource = src.PozycjeKorygowane;
      DetailReportPozycje.DataSource = src.Pozycje;

      // These ReportSource objects are the subreport instances created in InitializeComponent.
      xrSubreportStawkiVAT.ReportSource.DataSource = src.VATSummary;

      // Atrybuty
      xrSubreportAtrybuty.ReportSource.DataSource = src.AtrybutyNaWydruku;

      // Pozycje korygowane - jeśli nie ma, można schować nagłówek i subraport:
      if (src.PozycjeKorygowane == null || src.PozycjeKorygowane.Count == 0)
      {
        // Hiding the before band also hides both section captions, so a correction with no prior
        // items shows only the after table with its column header.
        DetailReportPozycjeKorygowane.Visible = false;
        xrLabelPrzedKorekta.Visible = false;
        xrLabelPoKorekcie.Visible = false;
      }

      if (cfg != null)
      {
        // With settings, each element needs both its flag and its data; for example PokazNumerKSeF
        // true with an empty NumerKSeF still hides the label.
        xrLabelNumerKSeF.Visible = cfg.PokazNumerKSeF && !string.IsNullOrEmpty(src.NumerKSeF);
        SubBandUwagi.Visible = cfg.PokazSekcjeUwagi && !string.IsNullOrEmpty(src.Uwagi);
        // AtrybutyNaWydruku must be non-null here, because Count is read on it without a check.
        SubBandAtrybuty.Visible = cfg.PokazSekcjeAtrybuty && src.AtrybutyNaWydruku.Count > 0;
        // The signatures band depends only on the flag and not on whether Odebral or Wystawil are
        // filled.
        SubBandPodpisy.Visible = cfg.PokazSekcjePodpisy;

        xrLabelPSPLink.Visible = cfg.PokazLinkPlatniczy && !string.IsNullOrEmpty(src.PSPLink);
        xrBarCodeLinkPlatniczny.Visible = cfg.PokazLinkPlatniczyKodQR && !string.IsNullOrEmpty(src.PSPLink);
        // The KSeF band follows the flag alone, so with the flag on and both links empty the band
        // still takes its height while every control in it stays hidden.
        SubBandKSeFCodeQR.Visible = cfg.PokazKodQRKSeF;
        // Each QR code and its two labels share one visibility, so a missing link hides the whole
        // column for that code.
        xrBarCodeKSeFQRCode1.Visible = SubBandKSeFCodeQR.Visible && !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD1KSeF);
        xrLabelKSeFQRCode1.Visible = xrBarCodeKSeFQRCode1.Visible;
        xrLabelKSeFQRCode1Info.Visible = xrBarCodeKSeFQRCode1.Visible;
        xrBarCodeKSeFQRCode2.Visible = SubBandKSeFCodeQR.Visible && !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD2KSeF);
        xrLabelKSeFQRCode2.Visible = xrBarCodeKSeFQRCode2.Visible;
        xrLabelKSeFQRCode2Info.Visible = xrBarCodeKSeFQRCode2.Visible;
      }
      else
      {
        // Without settings, visibility comes from the data alone, and SubBandPodpisy keeps its
        // designer state, which is visible.
        xrLabelNumerKSeF.Visible = !string.IsNullOrEmpty(src.NumerKSeF);
        SubBandUwagi.Visible = !string.IsNullOrEmpty(src.Uwagi);
        SubBandAtrybuty.Visible = src.AtrybutyNaWydruku.Count > 0;
        xrLabelPSPLink.Visible = !string.IsNullOrEmpty(src.PSPLink);
        xrBarCodeLinkPlatniczny.Visible = !string.IsNullOrEmpty(src.PSPLink);
        // Here the KSeF band appears only when at least one of the two links is non-empty.
        SubBandKSeFCodeQR.Visible = !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD1KSeF) || !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD2KSeF);
        xrBarCodeKSeFQRCode1.Visible = SubBandKSeFCodeQR.Visible && !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD1KSeF);
        xrLabelKSeFQRCode1.Visible = xrBarCodeKSeFQRCode1.Visible;
        xrLabelKSeFQRCode1Info.Visible = xrBarCodeKSeFQRCode1.Visible;
        xrBarCodeKSeFQRCode2.Visible = SubBandKSeFCodeQR.Visible && !string.IsNullOrEmpty(src.LinkWeryfikacyjnyKOD2KSeF);
        xrLabelKSeFQRCode2.Visible = xrBarCodeKSeFQRCode2.Visible;
        xrLabelKSeFQRCode2Info.Visible = xrBarCodeKSeFQRCode2.Visible;
      }

      // Ustawienie teksów nagłówków itp.
      xrLabelTytulFaktury.Text = src.GetTytulDokumentu();
      xrLabelNumerWewnetrzny.Text = src.NumerWewnetrzny;
      // The text is set even when the label was hidden above; only its visibility depends on
      // NumerKSeF.
      xrLabelNumerKSeF.Text = "Numer KSeF: " + src.NumerKSeF;

      if (src.Duplikat)
      {
        xrLabelDuplikat.Visible = true;
        // Appends today's date in yyyy-MM-dd to the designer text DUPLIKAT, so the printed date is
        // the day of printing and not the invoice date.
        xrLabelDuplikat.Text += " z dnia " + DateTime.Today.ToString("yyyy-MM-dd");
      }

      // Prefixes a space as a gap after the caption cell.
      xrTableCellFakturaKorygowanaNumer.Text = " " + src.FakturaKorygowanaNumer;

      // Konfiguracja kolumn cenowych:
      if (src.LiczOdCenBrutto == true)
      {
        // For gross-based pricing the net price cell is removed from both header tables and both
        // row tables. Each header must lose the same column as its row table, or the remaining
        // cells, which have matching weights, would no longer line up.
        xrTablePozycjeKorygowaneHeader.BeginInit();
        xrTablePozycjeKorygowaneHeader.DeleteColumn(xrTablePozycjeKorygowaneCellCenaNettoHeader);
        xrTablePozycjeKorygowaneHeader.EndInit();

        xrTablePozycjeKorygowane.BeginInit();
        xrTablePozycjeKorygowane.DeleteColumn(xrTablePozycjeKorygowaneCellCenaNetto);
        xrTablePozycjeKorygowane.EndInit();

        xrTablePozycjeHeader.BeginInit();
        xrTablePozycjeHeader.DeleteColumn(xrTablePozycjeCellCenaNettoHeader);
        xrTablePozycjeHeader.EndInit();

        xrTablePozycje.BeginInit();
        xrTablePozycje.DeleteColumn(xrTablePozycjeCellCenaNetto);
        xrTablePozycje.EndInit();
      }
      else
      {
        // Any value other than true, including null if the property is nullable, keeps net prices
        // and removes the gross price column from all four tables.
        xrTablePozycjeKorygowaneHeader.BeginInit();
        xrTablePozycjeKorygowaneHeader.DeleteColumn(xrTablePozycjeKorygowaneCellCenaBruttoHeader);
        xrTablePozycjeKorygowaneHeader.EndInit();

        xrTablePozycjeKorygowane.BeginInit();
        xrTablePozycjeKorygowane.DeleteColumn(xrTablePozycjeKorygowaneCellCenaBrutto);
        xrTablePozycjeKorygowane.EndInit();

        xrTablePozycjeHeader.BeginInit();
        xrTablePozycjeHeader.DeleteColumn(xrTablePozycjeCellCenaBruttoHeader);
        xrTablePozycjeHeader.EndInit();

        xrTablePozycje.BeginInit();
        xrTablePozycje.DeleteColumn(xrTablePozycjeCellCenaBrutto);
        xrTablePozycje.EndInit();
      }

      xrTableCellNabywcaNazwa.Text = src.KontrahentNazwa ?? "";
      // Unlike the name, the address is not null-guarded before ToDisplayFormatted is called.
      xrTableCellNabywcaAdres.Text = src.KontrahentAdres.ToDisplayFormatted();

      xrTableCellNabywcaNIPLabel.Text = src.KontrahentNipTyp == "R" ? "REGON:" : src.KontrahentNipTyp == "P" ? "PESEL:" : src.KontrahentNipTyp == "I" ? "Ident. podat.:" : "NIP:";
      if (string.IsNullOrEmpty(src.KontrahentNip))
      {
        // An empty number hides only the caption; the value cell then keeps no text.
        xrTableCellNabywcaNIPLabel.Visible = false;
      }
      else
      {
        xrTableCellNabywcaNIP.Text = src.KontrahentNip ?? "";
      }
      // The Nabywca: caption disappears only when both the name and the tax number are empty.
      if (string.IsNullOrEmpty(src.KontrahentNazwa) && string.IsNullOrEmpty(src.KontrahentNip))
      {
        xrTableCellNabywcaLabel.Visible = false;
      }

      xrTableCellSprzedawcaNazwa.Text = src.MojaFirmaNazwa ?? "";
      xrTableCellSprzedawcaAdres.Text = src.MojaFirmaAdres ?? "";
      if (string.IsNullOrEmpty(src.MojaFirmaNip))
      {
        xrTableCellSprzedawcaNIPLabel.Visible = false;
      }
      else
      {
        xrTableCellSprzedawcaNIP.Text = src.MojaFirmaNip ?? "";
      }
      if (string.IsNullOrEmpty(src.MojaFirmaRachunekBankowy))
      {
        xrTableCellSprzedawcaNrRachLabel.Visible = false;
      }
      else
      {
        xrTableCellSprzedawcaNrRach.Text = src.MojaFirmaRachunekBankowy ?? "";
      }

      // Dates print as yyyy-MM-dd, and a missing date prints as an empty cell.
      xrTableCellDataOperacjiGospodarczej.Text = src.DataOperacjiGospodarczej.HasValue ? src.DataOperacjiGospodarczej.Value.ToString("yyyy-MM-dd") : "";
      xrTableCellDataDokumentu.Text = src.DataWystawieniaDokumentu.HasValue ? src.DataWystawieniaDokumentu.Value.ToString("yyyy-MM-dd") : "";
      xrTableCellMiejsceWystawienia.Text = src.MiejsceWystawieniaDokumentu ?? "";

      // "DO ZAPŁATY (WALUTA)"
      xrTableCellDoZaplatyLabel.Text = "DO ZAPŁATY (" + src.WalutaSymbol + ")";
      // Amount due is the gross sum of the after items minus the gross sum of the before items.
      // For example, after items of 123.00 and 20.00 with a before item of 150.00 give 143.00 -
      // 150.00, printed as -7.00. A null before list counts as 0, while Pozycje itself must not be
      // null.
      xrTableCellWartoscBrutto.Text = (src.Pozycje.Sum(s => s.WartoscBrutto) + (src.PozycjeKorygowane == null ? 0M : src.PozycjeKorygowane.Sum(s => -1.0M * s.WartoscBrutto))).ToString("0.00");

      xrTableCellFormaPlatnosci.Text = src.FormaPlatnosci;
      xrTableCellTerminPlatnosci.Text = src.TerminPlatnosci.HasValue ? src.TerminPlatnosci.Value.ToString("yyyy-MM-dd") : "";
      xrTableCellZaplaconoKwota.Text = src.ZaplaconoKwota.ToString("0.00");

      xrTableCellAdnotacjeP.Text = src.GetAdnotacjeKolumna1();
      xrTableCellAdnotacjeL.Text = src.GetAdnotacjeKolumna2();
      xrTableCellAdnotacjePrawne.Text = src.AdnotacjePrawne ?? "";

      // As with the tax numbers, an empty reason hides only its caption cell.
      if (string.IsNullOrEmpty(src.PrzyczynaKorekty))
      {
        xrTableCellPrzyczynaKorektyLabel.Visible = false;
      }
      else
      {
        xrTableCellPrzyczynaKorekty.Text = src.PrzyczynaKorekty;
      }

      xrTableCellUwagi.Text = src.Uwagi ?? "";

      xrTableCellOtrzymal.Text = src.Odebral;
      xrTableCellWystawil.Text = src.Wystawil;

      // The payment link drives the label hyperlink, the QR content and the QR hyperlink alike.
      xrLabelPSPLink.NavigateUrl = src.PSPLink;
      xrBarCodeLinkPlatniczny.Text = src.PSPLink;
      xrBarCodeLinkPlatniczny.NavigateUrl = src.PSPLink;

      // Shows the KSeF number under the first code, or OFFLINE with leading spaces when no number
      // exists.
      xrLabelKSeFQRCode1.Text = !string.IsNullOrEmpty(src.NumerKSeF) ? src.NumerKSeF : "   OFFLINE";
      xrBarCodeKSeFQRCode1.Text = src.LinkWeryfikacyjnyKOD1KSeF;
      xrBarCodeKSeFQRCode1.NavigateUrl = src.LinkWeryfikacyjnyKOD1KSeF;
      // Replaces the designer text of both info labels, so the wording set here is the one that
      // prints.
      xrLabelKSeFQRCode1Info.Text = "Kliknij lub zeskanuj, aby sprawdzić czy twoja faktura znajduje się w KSeF";
      xrLabelKSeFQRCode1Info.NavigateUrl = src.LinkWeryfikacyjnyKOD1KSeF;

      xrLabelKSeFQRCode2.Text = "CERTYFIKAT";
      xrBarCodeKSeFQRCode2.Text = src.LinkWeryfikacyjnyKOD2KSeF;
      xrBarCodeKSeFQRCode2.NavigateUrl = src.LinkWeryfikacyjnyKOD2KSeF;
      xrLabelKSeFQRCode2Info.Text = "Kliknij lub zeskanuj, aby sprawdzić ceryfikat wystawcy faktury";
      xrLabelKSeFQRCode2Info.NavigateUrl = src.LinkWeryfikacyjnyKOD2KSeF;
    }

    /// <summary>
    /// Disposes the components container, which owns bindingSourcePozycje, before the base report
    /// cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code
    /// <summary>
    /// Container passed to bindingSourcePozycje in InitializeComponent, so that binding source is
    /// disposed together with it.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Main detail band has zero height and is hidden; all item rows print through
    /// DetailReportPozycjeKorygowane and DetailReportPozycje.
    /// </summary>
    private DetailBand Detail;
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    /// <summary>
    /// Row table for the before-correction items; its cells read fields such as Nazwa, Ilosc and
    /// CenaNetto through BeforePrint expression bindings.
    /// </summary>
    private XRTable xrTablePozycjeKorygowane;
    private XRTableRow xrTableRow1;
    private XRTableCell xrTablePozycjeKorygowaneCellNazwa;
    private XRTableCell xrTableCell2;
    private XRTableCell xrTableCell3;
    private XRLabel xrLabelTytulFaktury;
    /// <summary>
    /// Typed to DokumentPozycja, it gives the designer a field list; LoadData sets the report
    /// DataSource to null at run time.
    /// </summary>
    private BindingSource bindingSourcePozycje;
    /// <summary>
    /// Net and gross price cells share one weight, and LoadData deletes one of them from each
    /// table.
    /// </summary>
    private XRTableCell xrTablePozycjeKorygowaneCellCenaNetto;
    /// <summary>
    /// Shows WartoscBrutto when CenaNabycia is above 0 and WartoscNetto otherwise.
    /// </summary>
    private XRTableCell xrTableCell6;
    /// <summary>
    /// Prints the text Marża instead of the VAT rate name when CenaNabycia is above 0.
    /// </summary>
    private XRTableCell xrTableCell7;
    /// <summary>
    /// Left blank when CenaNabycia is above 0, otherwise shows WartoscVat.
    /// </summary>
    private XRTableCell xrTableCell8;
    private XRTableCell xrTableCell9;
    private XRTable xrTable3;
    private XRTableRow xrTableRow3;
    private XRTableCell xrTableCellDoZaplatyLabel;
    /// <summary>
    /// Has an XRSummary with a 0.00 format from the designer, but LoadData writes its text
    /// directly.
    /// </summary>
    private XRTableCell xrTableCellWartoscBrutto;
    private XRTable xrTablePozycjeKorygowaneHeader;
    private XRTableRow xrTableRow2;
    private XRTableCell xrTablePozycjeKorygowaneCellNazwaHeader;
    private XRTableCell xrTableCell12;
    private XRTableCell xrTableCell13;
    private XRTableCell xrTablePozycjeKorygowaneCellCenaNettoHeader;
    private XRTableCell xrTableCell15;
    private XRTableCell xrTableCell16;
    private XRTableCell xrTableCell17;
    private XRTableCell xrTableCell18;
    private XRTable xrTable5;
    private XRTableRow xrTableRow7;
    private XRTableCell xrTableCellUwagiLabel;
    private XRTableCell xrTableCellUwagi;
    private ReportFooterBand ReportFooter;
    private XRTable xrTable7;
    private XRTableRow xrTableRow4;
    private XRTableCell xrTableCell22;
    private XRTableCell xrTableCellDataDokumentu;
    private XRTableRow xrTableRow9;
    private XRTableCell xrTableCellDataOperacjiGospodarczejLabel;
    private XRTableCell xrTableCellDataOperacjiGospodarczej;
    private XRSubreport xrSubreportStawkiVAT;
    private XRTable xrTable4;
    private XRTableRow xrTableRow5;
    private XRTableCell xrTableCellSprzedawcaLabel;
    private XRTableCell xrTableCellSprzedawcaNazwa;
    private XRTableRow xrTableRow6;
    private XRTableCell xrTableCellMojaFirmaAdres2Label;
    private XRTableCell xrTableCellSprzedawcaAdres;
    private XRTableRow xrTableRow15;
    private XRTableCell xrTableCellSprzedawcaNIPLabel;
    private XRTableCell xrTableCellSprzedawcaNIP;
    private XRTable xrTable9;
    private XRTableRow xrTableRow13;
    private XRTableCell xrTableCellNabywcaLabel;
    private XRTableCell xrTableCellNabywcaNazwa;
    private XRTableRow xrTableRow14;
    private XRTableCell xrTableCellNabywcaAdres2Label;
    private XRTableCell xrTableCellNabywcaAdres;
    private XRTableRow xrTableRow16;
    private XRTableCell xrTableCellNabywcaNIPLabel;
    private XRTableCell xrTableCellNabywcaNIP;
    private XRTable xrTable10;
    private XRTableRow xrTableRow18;
    private XRTableCell xrTableCellZaplaconoKwotaLabel;
    private XRTableCell xrTableCellFormaPlatnosci;
    private XRTableRow xrTableRow17;
    private XRTableCell xrTableCellFormPlatnosciLabel;
    private XRTableCell xrTableCellTerminPlatnosci;
    private XRTableRow xrTableRow19;
    private XRTableCell xrTableCellTerminPlatnosciLabel;
    private XRTableCell xrTableCellZaplaconoKwota;
    private XRTable xrTable11;
    private XRTableRow xrTableRow20;
    private XRTableCell xrTableCellAdnotacjePrawne;
    private ReportHeaderBand ReportHeader;
    private XRTable xrTable12;
    private XRTableRow xrTableRow21;
    private XRTableCell xrTableCellAdnotacjeP;
    /// <summary>
    /// Level 0 places this band before DetailReportPozycje at level 1.
    /// </summary>
    private DetailReportBand DetailReportPozycjeKorygowane;
    private DetailBand Detail1;
    private DetailReportBand DetailReportPozycje;
    private DetailBand Detail2;
    private GroupHeaderBand GroupHeaderPozycjeKorygowane;
    private XRTable xrTablePozycje;
    private XRTableRow xrTableRow22;
    private XRTableCell xrTablePozycjeCellNazwa;
    private XRTableCell xrTableCell11;
    private XRTableCell xrTableCell19;
    private XRTableCell xrTablePozycjeCellCenaNetto;
    /// <summary>
    /// These three cells repeat, for the after-correction items, the CenaNabycia rules of the
    /// before-correction table.
    /// </summary>
    private XRTableCell xrTableCell24;
    private XRTableCell xrTableCell25;
    private XRTableCell xrTableCell26;
    private XRTableCell xrTableCell27;
    private GroupHeaderBand GroupHeaderPozycje;
    private XRTable xrTablePozycjeHeader;
    private XRTableRow xrTableRow23;
    private XRTableCell xrTablePozycjeCellNazwaHeader;
    private XRTableCell xrTableCell30;
    private XRTableCell xrTableCell31;
    private XRTableCell xrTablePozycjeCellCenaNettoHeader;
    private XRTableCell xrTableCell33;
    private XRTableCell xrTableCell34;
    private XRTableCell xrTableCell35;
    private XRTableCell xrTableCell36;
    private XRLabel xrLabelPrzedKorekta;
    private XRLabel xrLabelPoKorekcie;
    private XRTable xrTable15;
    private XRTableRow xrTableRow24;
    private XRTableCell xrTableCellFakturaKorygowanaNumerLabel;
    private XRTableCell xrTableCellFakturaKorygowanaNumer;
    private XRTable xrTablePrzyczynaKorekty;
    private XRTableRow xrTableRow25;
    private XRTableCell xrTableCellPrzyczynaKorektyLabel;
    private XRTableCell xrTableCellPrzyczynaKorekty;
    private XRLabel xrLabelKorektaPodatku;
    private XRTableRow xrTableRow26;
    private XRTableCell xrTableCellSprzedawcaNrRachLabel;
    private XRTableCell xrTableCellSprzedawcaNrRach;
    private XRLabel xrLabelPSPLink;
    private XRTable xrTable16;
    private XRTableRow xrTableRow27;
    private XRTableCell xrTableCellAdnotacjeL;
    private XRSubreport xrSubreportAtrybuty;
    private XRTableCell xrTablePozycjeKorygowaneCellCenaBrutto;
    private XRTableCell xrTablePozycjeKorygowaneCellCenaBruttoHeader;
    private XRTableCell xrTablePozycjeCellCenaBrutto;
    private XRTableCell xrTablePozycjeCellCenaBruttoHeader;
    private XRLabel xrLabelWytworzonaW;
    private SubBand SubBandPodpisy;
    private XRTable xrTable1;
    private XRTableRow xrTableRow28;
    private XRTableCell xrTableCellOtrzymal;
    private XRTableRow xrTableRow29;
    private XRTableCell xrTableCell4;
    private XRTable xrTable8;
    private XRTableRow xrTableRow11;
    private XRTableCell xrTableCellWystawil;
    private XRTableRow xrTableRow12;
    private XRTableCell xrTableCellWystawilLabel;
    private SubBand SubBandAtrybuty;
    private SubBand SubBandUwagi;
    /// <summary>
    /// Sits in the top margin and starts hidden; LoadData decides whether it shows.
    /// </summary>
    private XRLabel xrLabelNumerKSeF;
    private XRLabel xrLabelNumerWewnetrzny;
    private XRLabel xrLabelNumerWewnetrznyLabel;
    private XRLabel xrLabelDuplikat;
    private XRTableRow xrTableRow8;
    private XRTableCell xrTableCellMiejsceWystawieniaLabel;
    private XRTableCell xrTableCellMiejsceWystawienia;
    /// <summary>
    /// Hidden by default in the designer; LoadData turns it on in both branches when the flag or a
    /// link calls for it.
    /// </summary>
    private SubBand SubBandKSeFCodeQR;
    private XRBarCode xrBarCodeLinkPlatniczny;
    private XRBarCode xrBarCodeKSeFQRCode1;
    private XRLabel xrLabelKSeFQRCode1Info;
    private XRBarCode xrBarCodeKSeFQRCode2;
    private XRLabel xrLabelKSeFQRCode2Info;
    private XRLabel xrLabelKSeFQRCode2;
    private XRLabel xrLabelKSeFQRCode1;

    /// <summary>
    /// Creates every band, table and control, wires QR generators in byte compaction mode to the
    /// three barcodes, and sets an A4 page with fixed margins. All tables are wrapped in BeginInit
    /// and EndInit so that row and cell changes settle together.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      XRSummary xrSummary1 = new XRSummary();
      QRCodeGenerator qrCodeGeneratorLinkPlatniczy = new QRCodeGenerator();
      QRCodeGenerator qrCodeGeneratorKSeF2 = new QRCodeGenerator();
      QRCodeGenerator qrCodeGeneratorKSeF1 = new QRCodeGenerator();
      Detail = new DetailBand();
      xrTablePozycjeKorygowane = new XRTable();
      xrTableRow1 = new XRTableRow();
      xrTablePozycjeKorygowaneCellNazwa = new XRTableCell();
      xrTableCell2 = new XRTableCell();
      xrTableCell3 = new XRTableCell();
      xrTablePozycjeKorygowaneCellCenaNetto = new XRTableCell();
      xrTablePozycjeKorygowaneCellCenaBrutto = new XRTableCell();
      xrTableCell6 = new XRTableCell();
      xrTableCell7 = new XRTableCell();
      xrTableCell8 = new XRTableCell();
      xrTableCell9 = new XRTableCell();
      TopMargin = new TopMarginBand();
      xrLabelNumerKSeF = new XRLabel();
      xrLabelTytulFaktury = new XRLabel();
      BottomMargin = new BottomMarginBand();
      xrLabelWytworzonaW = new XRLabel();
      xrLabelKorektaPodatku = new XRLabel();
      xrSubreportStawkiVAT = new XRSubreport();
      xrTable3 = new XRTable();
      xrTableRow3 = new XRTableRow();
      xrTableCellDoZaplatyLabel = new XRTableCell();
      xrTableCellWartoscBrutto = new XRTableCell();
      xrTablePozycjeKorygowaneHeader = new XRTable();
      xrTableRow2 = new XRTableRow();
      xrTablePozycjeKorygowaneCellNazwaHeader = new XRTableCell();
      xrTableCell12 = new XRTableCell();
      xrTableCell13 = new XRTableCell();
      xrTablePozycjeKorygowaneCellCenaNettoHeader = new XRTableCell();
      xrTablePozycjeKorygowaneCellCenaBruttoHeader = new XRTableCell();
      xrTableCell15 = new XRTableCell();
      xrTableCell16 = new XRTableCell();
      xrTableCell17 = new XRTableCell();
      xrTableCell18 = new XRTableCell();
      xrTable9 = new XRTable();
      xrTableRow13 = new XRTableRow();
      xrTableCellNabywcaLabel = new XRTableCell();
      xrTableCellNabywcaNazwa = new XRTableCell();
      xrTableRow14 = new XRTableRow();
      xrTableCellNabywcaAdres2Label = new XRTableCell();
      xrTableCellNabywcaAdres = new XRTableCell();
      xrTableRow16 = new XRTableRow();
      xrTableCellNabywcaNIPLabel = new XRTableCell();
      xrTableCellNabywcaNIP = new XRTableCell();
      xrTable4 = new XRTable();
      xrTableRow5 = new XRTableRow();
      xrTableCellSprzedawcaLabel = new XRTableCell();
      xrTableCellSprzedawcaNazwa = new XRTableCell();
      xrTableRow6 = new XRTableRow();
      xrTableCellMojaFirmaAdres2Label = new XRTableCell();
      xrTableCellSprzedawcaAdres = new XRTableCell();
      xrTableRow15 = new XRTableRow();
      xrTableCellSprzedawcaNIPLabel = new XRTableCell();
      xrTableCellSprzedawcaNIP = new XRTableCell();
      xrTableRow26 = new XRTableRow();
      xrTableCellSprzedawcaNrRachLabel = new XRTableCell();
      xrTableCellSprzedawcaNrRach = new XRTableCell();
      xrTable7 = new XRTable();
      xrTableRow4 = new XRTableRow();
      xrTableCell22 = new XRTableCell();
      xrTableCellDataDokumentu = new XRTableCell();
      xrTableRow9 = new XRTableRow();
      xrTableCellDataOperacjiGospodarczejLabel = new XRTableCell();
      xrTableCellDataOperacjiGospodarczej = new XRTableCell();
      xrTable5 = new XRTable();
      xrTableRow7 = new XRTableRow();
      xrTableCellUwagiLabel = new XRTableCell();
      xrTableCellUwagi = new XRTableCell();
      ReportFooter = new ReportFooterBand();
      xrBarCodeLinkPlatniczny = new XRBarCode();
      xrTablePrzyczynaKorekty = new XRTable();
      xrTableRow25 = new XRTableRow();
      xrTableCellPrzyczynaKorektyLabel = new XRTableCell();
      xrTableCellPrzyczynaKorekty = new XRTableCell();
      xrTable16 = new XRTable();
      xrTableRow27 = new XRTableRow();
      xrTableCellAdnotacjeL = new XRTableCell();
      xrLabelPSPLink = new XRLabel();
      xrTable12 = new XRTable();
      xrTableRow21 = new XRTableRow();
      xrTableCellAdnotacjeP = new XRTableCell();
      xrTable10 = new XRTable();
      xrTableRow18 = new XRTableRow();
      xrTableCellZaplaconoKwotaLabel = new XRTableCell();
      xrTableCellFormaPlatnosci = new XRTableCell();
      xrTableRow17 = new XRTableRow();
      xrTableCellFormPlatnosciLabel = new XRTableCell();
      xrTableCellTerminPlatnosci = new XRTableCell();
      xrTableRow19 = new XRTableRow();
      xrTableCellTerminPlatnosciLabel = new XRTableCell();
      xrTableCellZaplaconoKwota = new XRTableCell();
      xrTable11 = new XRTable();
      xrTableRow20 = new XRTableRow();
      xrTableCellAdnotacjePrawne = new XRTableCell();
      SubBandUwagi = new SubBand();
      SubBandAtrybuty = new SubBand();
      xrSubreportAtrybuty = new XRSubreport();
      SubBandPodpisy = new SubBand();
      xrTable8 = new XRTable();
      xrTableRow11 = new XRTableRow();
      xrTableCellWystawil = new XRTableCell();
      xrTableRow12 = new XRTableRow();
      xrTableCellWystawilLabel = new XRTableCell();
      xrTable1 = new XRTable();
      xrTableRow28 = new XRTableRow();
      xrTableCellOtrzymal = new XRTableCell();
      xrTableRow29 = new XRTableRow();
      xrTableCell4 = new XRTableCell();
      SubBandKSeFCodeQR = new SubBand();
      xrLabelKSeFQRCode1 = new XRLabel();
      xrLabelKSeFQRCode2 = new XRLabel();
      xrLabelKSeFQRCode2Info = new XRLabel();
      xrBarCodeKSeFQRCode2 = new XRBarCode();
      xrLabelKSeFQRCode1Info = new XRLabel();
      xrBarCodeKSeFQRCode1 = new XRBarCode();
      ReportHeader = new ReportHeaderBand();
      xrLabelDuplikat = new XRLabel();
      xrLabelNumerWewnetrzny = new XRLabel();
      xrLabelNumerWewnetrznyLabel = new XRLabel();
      xrTable15 = new XRTable();
      xrTableRow24 = new XRTableRow();
      xrTableCellFakturaKorygowanaNumerLabel = new XRTableCell();
      xrTableCellFakturaKorygowanaNumer = new XRTableCell();
      xrTableRow8 = new XRTableRow();
      xrTableCellMiejsceWystawieniaLabel = new XRTableCell();
      xrTableCellMiejsceWystawienia = new XRTableCell();
      DetailReportPozycjeKorygowane = new DetailReportBand();
      Detail1 = new DetailBand();
      GroupHeaderPozycjeKorygowane = new GroupHeaderBand();
      xrLabelPrzedKorekta = new XRLabel();
      DetailReportPozycje = new DetailReportBand();
      Detail2 = new DetailBand();
      xrTablePozycje = new XRTable();
      xrTableRow22 = new XRTableRow();
      xrTablePozycjeCellNazwa = new XRTableCell();
      xrTableCell11 = new XRTableCell();
      xrTableCell19 = new XRTableCell();
      xrTablePozycjeCellCenaNetto = new XRTableCell();
      xrTablePozycjeCellCenaBrutto = new XRTableCell();
      xrTableCell24 = new XRTableCell();
      xrTableCell25 = new XRTableCell();
      xrTableCell26 = new XRTableCell();
      xrTableCell27 = new XRTableCell();
      GroupHeaderPozycje = new GroupHeaderBand();
      xrLabelPoKorekcie = new XRLabel();
      xrTablePozycjeHeader = new XRTable();
      xrTableRow23 = new XRTableRow();
      xrTablePozycjeCellNazwaHeader = new XRTableCell();
      xrTableCell30 = new XRTableCell();
      xrTableCell31 = new XRTableCell();
      xrTablePozycjeCellCenaNettoHeader = new XRTableCell();
      xrTablePozycjeCellCenaBruttoHeader = new XRTableCell();
      xrTableCell33 = new XRTableCell();
      xrTableCell34 = new XRTableCell();
      xrTableCell35 = new XRTableCell();
      xrTableCell36 = new XRTableCell();
      bindingSourcePozycje = new BindingSource(components);
      ((ISupportInitialize)xrTablePozycjeKorygowane).BeginInit();
      ((ISupportInitialize)xrTable3).BeginInit();
      ((ISupportInitialize)xrTablePozycjeKorygowaneHeader).BeginInit();
      ((ISupportInitialize)xrTable9).BeginInit();
      ((ISupportInitialize)xrTable4).BeginInit();
      ((ISupportInitialize)xrTable7).BeginInit();
      ((ISupportInitialize)xrTable5).BeginInit();
      ((ISupportInitialize)xrTablePrzyczynaKorekty).BeginInit();
      ((ISupportInitialize)xrTable16).BeginInit();
      ((ISupportInitialize)xrTable12).BeginInit();
      ((ISupportInitialize)xrTable10).BeginInit();
      ((ISupportInitialize)xrTable11).BeginInit();
      ((ISupportInitialize)xrTable8).BeginInit();
      ((ISupportInitialize)xrTable1).BeginInit();
      ((ISupportInitialize)xrTable15).BeginInit();
      ((ISupportInitialize)xrTablePozycje).BeginInit();
      ((ISupportInitialize)xrTablePozycjeHeader).BeginInit();
      ((ISupportInitialize)bindingSourcePozycje).BeginInit();
      ((ISupportInitialize)this).BeginInit();
      //
      // Detail
      //
      Detail.HeightF = 0F;
      Detail.Name = "Detail";
      Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      Detail.TextAlignment = TextAlignment.TopLeft;
      Detail.Visible = false;
      //
      // xrTablePozycjeKorygowane
      //
      xrTablePozycjeKorygowane.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
      xrTablePozycjeKorygowane.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrTablePozycjeKorygowane.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrTablePozycjeKorygowane.Name = "xrTablePozycjeKorygowane";
      xrTablePozycjeKorygowane.Rows.AddRange(new XRTableRow[] { xrTableRow1 });
      xrTablePozycjeKorygowane.SizeF = new SizeF(627F, 25F);
      xrTablePozycjeKorygowane.StylePriority.UseBorders = false;
      xrTablePozycjeKorygowane.StylePriority.UseFont = false;
      //
      // xrTableRow1
      //
      xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTablePozycjeKorygowaneCellNazwa, xrTableCell2, xrTableCell3, xrTablePozycjeKorygowaneCellCenaNetto, xrTablePozycjeKorygowaneCellCenaBrutto, xrTableCell6, xrTableCell7, xrTableCell8, xrTableCell9 });
      xrTableRow1.Name = "xrTableRow1";
      xrTableRow1.Weight = 1D;
      //
      // xrTablePozycjeKorygowaneCellNazwa
      //
      xrTablePozycjeKorygowaneCellNazwa.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Nazwa]") });
      xrTablePozycjeKorygowaneCellNazwa.Multiline = true;
      xrTablePozycjeKorygowaneCellNazwa.Name = "xrTablePozycjeKorygowaneCellNazwa";
      xrTablePozycjeKorygowaneCellNazwa.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeKorygowaneCellNazwa.StylePriority.UsePadding = false;
      xrTablePozycjeKorygowaneCellNazwa.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellNazwa.Text = "xrTablePozycjeKorygowaneCellNazwa";
      xrTablePozycjeKorygowaneCellNazwa.TextAlignment = TextAlignment.MiddleLeft;
      xrTablePozycjeKorygowaneCellNazwa.Weight = 0.9855767136071227D;
      //
      // xrTableCell2
      //
      xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Ilosc]") });
      xrTableCell2.Name = "xrTableCell2";
      xrTableCell2.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell2.StylePriority.UsePadding = false;
      xrTableCell2.StylePriority.UseTextAlignment = false;
      xrTableCell2.Text = "xrTableCell2";
      xrTableCell2.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell2.Weight = 0.26923094168220385D;
      //
      // xrTableCell3
      //
      xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[JednostkaMiary]") });
      xrTableCell3.Name = "xrTableCell3";
      xrTableCell3.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell3.StylePriority.UsePadding = false;
      xrTableCell3.StylePriority.UseTextAlignment = false;
      xrTableCell3.Text = "xrTableCell3";
      xrTableCell3.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell3.Weight = 0.13942313922227895D;
      //
      // xrTablePozycjeKorygowaneCellCenaNetto
      //
      xrTablePozycjeKorygowaneCellCenaNetto.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CenaNetto]") });
      xrTablePozycjeKorygowaneCellCenaNetto.Name = "xrTablePozycjeKorygowaneCellCenaNetto";
      xrTablePozycjeKorygowaneCellCenaNetto.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeKorygowaneCellCenaNetto.StylePriority.UsePadding = false;
      xrTablePozycjeKorygowaneCellCenaNetto.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellCenaNetto.TextAlignment = TextAlignment.MiddleRight;
      xrTablePozycjeKorygowaneCellCenaNetto.TextFormatString = "{0:0.00}";
      xrTablePozycjeKorygowaneCellCenaNetto.Weight = 0.2884615836058912D;
      //
      // xrTablePozycjeKorygowaneCellCenaBrutto
      //
      xrTablePozycjeKorygowaneCellCenaBrutto.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CenaBrutto]") });
      xrTablePozycjeKorygowaneCellCenaBrutto.Name = "xrTablePozycjeKorygowaneCellCenaBrutto";
      xrTablePozycjeKorygowaneCellCenaBrutto.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeKorygowaneCellCenaBrutto.StylePriority.UsePadding = false;
      xrTablePozycjeKorygowaneCellCenaBrutto.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellCenaBrutto.TextAlignment = TextAlignment.MiddleRight;
      xrTablePozycjeKorygowaneCellCenaBrutto.TextFormatString = "{0:0.00}";
      xrTablePozycjeKorygowaneCellCenaBrutto.Weight = 0.2884615836058912D;
      //
      // xrTableCell6
      //
      xrTableCell6.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,[WartoscBrutto],[WartoscNetto])") });
      xrTableCell6.Name = "xrTableCell6";
      xrTableCell6.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell6.StylePriority.UsePadding = false;
      xrTableCell6.StylePriority.UseTextAlignment = false;
      xrTableCell6.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell6.TextFormatString = "{0:0.00}";
      xrTableCell6.Weight = 0.40144213952959956D;
      //
      // xrTableCell7
      //
      xrTableCell7.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'Marża',[StawkaVatNazwa])") });
      xrTableCell7.Name = "xrTableCell7";
      xrTableCell7.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell7.StylePriority.UsePadding = false;
      xrTableCell7.StylePriority.UseTextAlignment = false;
      xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell7.TextFormatString = "{0:0}";
      xrTableCell7.Weight = 0.2812497740524841D;
      //
      // xrTableCell8
      //
      xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'',[WartoscVat])") });
      xrTableCell8.Name = "xrTableCell8";
      xrTableCell8.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell8.StylePriority.UsePadding = false;
      xrTableCell8.StylePriority.UseTextAlignment = false;
      xrTableCell8.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell8.TextFormatString = "{0:0.00}";
      xrTableCell8.Weight = 0.2860580742289396D;
      //
      // xrTableCell9
      //
      xrTableCell9.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[WartoscBrutto]") });
      xrTableCell9.Name = "xrTableCell9";
      xrTableCell9.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell9.StylePriority.UsePadding = false;
      xrTableCell9.StylePriority.UseTextAlignment = false;
      xrTableCell9.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell9.TextFormatString = "{0:0.00}";
      xrTableCell9.Weight = 0.3485576340714801D;
      //
      // TopMargin
      //
      TopMargin.Controls.AddRange(new XRControl[] { xrLabelNumerKSeF });
      TopMargin.ForeColor = Color.Black;
      TopMargin.HeightF = 49F;
      TopMargin.Name = "TopMargin";
      TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      TopMargin.StylePriority.UseForeColor = false;
      TopMargin.TextAlignment = TextAlignment.TopLeft;
      //
      // xrLabelNumerKSeF
      //
      xrLabelNumerKSeF.CanShrink = true;
      xrLabelNumerKSeF.Font = new Font("Verdana", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelNumerKSeF.ForeColor = Color.Black;
      xrLabelNumerKSeF.LocationFloat = new DevExpress.Utils.PointFloat(300.0003F, 26F);
      xrLabelNumerKSeF.Name = "xrLabelNumerKSeF";
      xrLabelNumerKSeF.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelNumerKSeF.SizeF = new SizeF(327F, 23F);
      xrLabelNumerKSeF.StylePriority.UseFont = false;
      xrLabelNumerKSeF.StylePriority.UseForeColor = false;
      xrLabelNumerKSeF.StylePriority.UseTextAlignment = false;
      xrLabelNumerKSeF.Text = "Numer KSeF:";
      xrLabelNumerKSeF.TextAlignment = TextAlignment.BottomRight;
      xrLabelNumerKSeF.Visible = false;
      //
      // xrLabelTytulFaktury
      //
      xrLabelTytulFaktury.AutoWidth = true;
      xrLabelTytulFaktury.CanShrink = true;
      xrLabelTytulFaktury.Font = new Font("Verdana", 18F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelTytulFaktury.ForeColor = Color.SteelBlue;
      xrLabelTytulFaktury.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrLabelTytulFaktury.Name = "xrLabelTytulFaktury";
      xrLabelTytulFaktury.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelTytulFaktury.SizeF = new SizeF(302.0833F, 35.5F);
      xrLabelTytulFaktury.StylePriority.UseFont = false;
      xrLabelTytulFaktury.StylePriority.UseForeColor = false;
      xrLabelTytulFaktury.Text = "xrLabelTytulFaktury";
      //
      // BottomMargin
      //
      BottomMargin.Controls.AddRange(new XRControl[] { xrLabelWytworzonaW });
      BottomMargin.HeightF = 100F;
      BottomMargin.Name = "BottomMargin";
      BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      BottomMargin.TextAlignment = TextAlignment.TopLeft;
      //
      // xrLabelWytworzonaW
      //
      xrLabelWytworzonaW.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelWytworzonaW.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrLabelWytworzonaW.Name = "xrLabelWytworzonaW";
      xrLabelWytworzonaW.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelWytworzonaW.SizeF = new SizeF(624.9165F, 23F);
      xrLabelWytworzonaW.StylePriority.UseFont = false;
      xrLabelWytworzonaW.StylePriority.UseTextAlignment = false;
      xrLabelWytworzonaW.Text = "dalriRa 3 - Twój asystent finansowy";
      xrLabelWytworzonaW.TextAlignment = TextAlignment.TopLeft;
      //
      // xrLabelKorektaPodatku
      //
      xrLabelKorektaPodatku.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrLabelKorektaPodatku.LocationFloat = new DevExpress.Utils.PointFloat(207.5165F, 0F);
      xrLabelKorektaPodatku.Name = "xrLabelKorektaPodatku";
      xrLabelKorektaPodatku.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelKorektaPodatku.SizeF = new SizeF(144.1662F, 23F);
      xrLabelKorektaPodatku.StylePriority.UseFont = false;
      xrLabelKorektaPodatku.StylePriority.UseTextAlignment = false;
      xrLabelKorektaPodatku.Text = "Korekta podatku";
      xrLabelKorektaPodatku.TextAlignment = TextAlignment.MiddleRight;
      //
      // xrSubreportStawkiVAT
      //
      xrSubreportStawkiVAT.LocationFloat = new DevExpress.Utils.PointFloat(2.083575F, 34.66665F);
      xrSubreportStawkiVAT.Name = "xrSubreportStawkiVAT";
      xrSubreportStawkiVAT.ReportSource = new XtraReportSubReportStawkiVAT();
      xrSubreportStawkiVAT.SizeF = new SizeF(624.9165F, 23F);
      //
      // xrTable3
      //
      xrTable3.Borders = BorderSide.All;
      xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 146.6667F);
      xrTable3.Name = "xrTable3";
      xrTable3.Rows.AddRange(new XRTableRow[] { xrTableRow3 });
      xrTable3.SizeF = new SizeF(300.0001F, 25F);
      xrTable3.StylePriority.UseBorders = false;
      //
      // xrTableRow3
      //
      xrTableRow3.Cells.AddRange(new XRTableCell[] { xrTableCellDoZaplatyLabel, xrTableCellWartoscBrutto });
      xrTableRow3.Name = "xrTableRow3";
      xrTableRow3.Weight = 1D;
      //
      // xrTableCellDoZaplatyLabel
      //
      xrTableCellDoZaplatyLabel.Borders = BorderSide.All;
      xrTableCellDoZaplatyLabel.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellDoZaplatyLabel.Name = "xrTableCellDoZaplatyLabel";
      xrTableCellDoZaplatyLabel.StylePriority.UseBorders = false;
      xrTableCellDoZaplatyLabel.StylePriority.UseFont = false;
      xrTableCellDoZaplatyLabel.StylePriority.UseTextAlignment = false;
      xrTableCellDoZaplatyLabel.Text = "DO ZAPŁATY (PLN)";
      xrTableCellDoZaplatyLabel.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCellDoZaplatyLabel.Weight = 6.124130459561712D;
      //
      // xrTableCellWartoscBrutto
      //
      xrTableCellWartoscBrutto.Borders = BorderSide.All;
      xrTableCellWartoscBrutto.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellWartoscBrutto.Name = "xrTableCellWartoscBrutto";
      xrTableCellWartoscBrutto.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCellWartoscBrutto.StylePriority.UseBorders = false;
      xrTableCellWartoscBrutto.StylePriority.UseFont = false;
      xrTableCellWartoscBrutto.StylePriority.UsePadding = false;
      xrTableCellWartoscBrutto.StylePriority.UseTextAlignment = false;
      xrSummary1.FormatString = "{0:0.00}";
      xrTableCellWartoscBrutto.Summary = xrSummary1;
      xrTableCellWartoscBrutto.Text = "xrTableCellWartoscBrutto";
      xrTableCellWartoscBrutto.TextAlignment = TextAlignment.MiddleRight;
      xrTableCellWartoscBrutto.Weight = 5.793127465235694D;
      //
      // xrTablePozycjeKorygowaneHeader
      //
      xrTablePozycjeKorygowaneHeader.BackColor = Color.WhiteSmoke;
      xrTablePozycjeKorygowaneHeader.Borders = BorderSide.All;
      xrTablePozycjeKorygowaneHeader.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTablePozycjeKorygowaneHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 36.45833F);
      xrTablePozycjeKorygowaneHeader.Name = "xrTablePozycjeKorygowaneHeader";
      xrTablePozycjeKorygowaneHeader.Rows.AddRange(new XRTableRow[] { xrTableRow2 });
      xrTablePozycjeKorygowaneHeader.SizeF = new SizeF(627F, 39.58333F);
      xrTablePozycjeKorygowaneHeader.StylePriority.UseBackColor = false;
      xrTablePozycjeKorygowaneHeader.StylePriority.UseBorders = false;
      xrTablePozycjeKorygowaneHeader.StylePriority.UseFont = false;
      //
      // xrTableRow2
      //
      xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTablePozycjeKorygowaneCellNazwaHeader, xrTableCell12, xrTableCell13, xrTablePozycjeKorygowaneCellCenaNettoHeader, xrTablePozycjeKorygowaneCellCenaBruttoHeader, xrTableCell15, xrTableCell16, xrTableCell17, xrTableCell18 });
      xrTableRow2.Name = "xrTableRow2";
      xrTableRow2.Weight = 1D;
      //
      // xrTablePozycjeKorygowaneCellNazwaHeader
      //
      xrTablePozycjeKorygowaneCellNazwaHeader.Multiline = true;
      xrTablePozycjeKorygowaneCellNazwaHeader.Name = "xrTablePozycjeKorygowaneCellNazwaHeader";
      xrTablePozycjeKorygowaneCellNazwaHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellNazwaHeader.Text = "Nazwa towaru / usługi";
      xrTablePozycjeKorygowaneCellNazwaHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeKorygowaneCellNazwaHeader.Weight = 0.9855768544575096D;
      //
      // xrTableCell12
      //
      xrTableCell12.Name = "xrTableCell12";
      xrTableCell12.StylePriority.UseTextAlignment = false;
      xrTableCell12.Text = "Ilość";
      xrTableCell12.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell12.Weight = 0.2692307832255187D;
      //
      // xrTableCell13
      //
      xrTableCell13.Name = "xrTableCell13";
      xrTableCell13.StylePriority.UseTextAlignment = false;
      xrTableCell13.Text = "JM";
      xrTableCell13.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell13.Weight = 0.13942315682857734D;
      //
      // xrTablePozycjeKorygowaneCellCenaNettoHeader
      //
      xrTablePozycjeKorygowaneCellCenaNettoHeader.Name = "xrTablePozycjeKorygowaneCellCenaNettoHeader";
      xrTablePozycjeKorygowaneCellCenaNettoHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellCenaNettoHeader.Text = "Cena netto";
      xrTablePozycjeKorygowaneCellCenaNettoHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeKorygowaneCellCenaNettoHeader.Weight = 0.2884615836058912D;
      //
      // xrTablePozycjeKorygowaneCellCenaBruttoHeader
      //
      xrTablePozycjeKorygowaneCellCenaBruttoHeader.Name = "xrTablePozycjeKorygowaneCellCenaBruttoHeader";
      xrTablePozycjeKorygowaneCellCenaBruttoHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeKorygowaneCellCenaBruttoHeader.Text = "Cena brutto";
      xrTablePozycjeKorygowaneCellCenaBruttoHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeKorygowaneCellCenaBruttoHeader.Weight = 0.2884615836058912D;
      //
      // xrTableCell15
      //
      xrTableCell15.Name = "xrTableCell15";
      xrTableCell15.StylePriority.UseTextAlignment = false;
      xrTableCell15.Text = "Wartość netto";
      xrTableCell15.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell15.Weight = 0.40144213952959956D;
      //
      // xrTableCell16
      //
      xrTableCell16.Name = "xrTableCell16";
      xrTableCell16.StylePriority.UseTextAlignment = false;
      xrTableCell16.Text = "Stawka VAT %";
      xrTableCell16.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell16.Weight = 0.2812500557532582D;
      //
      // xrTableCell17
      //
      xrTableCell17.Name = "xrTableCell17";
      xrTableCell17.StylePriority.UseTextAlignment = false;
      xrTableCell17.Text = "Wartość VAT";
      xrTableCell17.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell17.Weight = 0.2860577925281655D;
      //
      // xrTableCell18
      //
      xrTableCell18.Name = "xrTableCell18";
      xrTableCell18.StylePriority.UseTextAlignment = false;
      xrTableCell18.Text = "Wartość brutto";
      xrTableCell18.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell18.Weight = 0.3485576340714801D;
      //
      // xrTable9
      //
      xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(320.8333F, 141.9167F);
      xrTable9.Name = "xrTable9";
      xrTable9.Rows.AddRange(new XRTableRow[] { xrTableRow13, xrTableRow14, xrTableRow16 });
      xrTable9.SizeF = new SizeF(306.167F, 100F);
      //
      // xrTableRow13
      //
      xrTableRow13.Cells.AddRange(new XRTableCell[] { xrTableCellNabywcaLabel, xrTableCellNabywcaNazwa });
      xrTableRow13.Name = "xrTableRow13";
      xrTableRow13.Weight = 1D;
      //
      // xrTableCellNabywcaLabel
      //
      xrTableCellNabywcaLabel.BackColor = Color.Transparent;
      xrTableCellNabywcaLabel.Font = new Font("Verdana", 8.25F, FontStyle.Underline);
      xrTableCellNabywcaLabel.Name = "xrTableCellNabywcaLabel";
      xrTableCellNabywcaLabel.StylePriority.UseBackColor = false;
      xrTableCellNabywcaLabel.StylePriority.UseFont = false;
      xrTableCellNabywcaLabel.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaLabel.Text = "Nabywca:";
      xrTableCellNabywcaLabel.TextAlignment = TextAlignment.TopRight;
      xrTableCellNabywcaLabel.Weight = 0.6212219721959857D;
      //
      // xrTableCellNabywcaNazwa
      //
      xrTableCellNabywcaNazwa.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellNabywcaNazwa.Name = "xrTableCellNabywcaNazwa";
      xrTableCellNabywcaNazwa.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellNabywcaNazwa.StylePriority.UseFont = false;
      xrTableCellNabywcaNazwa.StylePriority.UsePadding = false;
      xrTableCellNabywcaNazwa.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaNazwa.TextAlignment = TextAlignment.TopLeft;
      xrTableCellNabywcaNazwa.Weight = 2.378778027804014D;
      //
      // xrTableRow14
      //
      xrTableRow14.Cells.AddRange(new XRTableCell[] { xrTableCellNabywcaAdres2Label, xrTableCellNabywcaAdres });
      xrTableRow14.Name = "xrTableRow14";
      xrTableRow14.Weight = 1.999999389648321D;
      //
      // xrTableCellNabywcaAdres2Label
      //
      xrTableCellNabywcaAdres2Label.Name = "xrTableCellNabywcaAdres2Label";
      xrTableCellNabywcaAdres2Label.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaAdres2Label.TextAlignment = TextAlignment.TopRight;
      xrTableCellNabywcaAdres2Label.Weight = 0.6212219721959857D;
      //
      // xrTableCellNabywcaAdres
      //
      xrTableCellNabywcaAdres.Multiline = true;
      xrTableCellNabywcaAdres.Name = "xrTableCellNabywcaAdres";
      xrTableCellNabywcaAdres.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellNabywcaAdres.StylePriority.UsePadding = false;
      xrTableCellNabywcaAdres.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaAdres.TextAlignment = TextAlignment.TopLeft;
      xrTableCellNabywcaAdres.Weight = 2.378778027804014D;
      //
      // xrTableRow16
      //
      xrTableRow16.Cells.AddRange(new XRTableCell[] { xrTableCellNabywcaNIPLabel, xrTableCellNabywcaNIP });
      xrTableRow16.Name = "xrTableRow16";
      xrTableRow16.Weight = 1.0000012207032412D;
      //
      // xrTableCellNabywcaNIPLabel
      //
      xrTableCellNabywcaNIPLabel.Name = "xrTableCellNabywcaNIPLabel";
      xrTableCellNabywcaNIPLabel.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaNIPLabel.Text = "NIP:";
      xrTableCellNabywcaNIPLabel.TextAlignment = TextAlignment.TopRight;
      xrTableCellNabywcaNIPLabel.Weight = 0.6212219721959857D;
      //
      // xrTableCellNabywcaNIP
      //
      xrTableCellNabywcaNIP.Multiline = true;
      xrTableCellNabywcaNIP.Name = "xrTableCellNabywcaNIP";
      xrTableCellNabywcaNIP.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellNabywcaNIP.StylePriority.UsePadding = false;
      xrTableCellNabywcaNIP.StylePriority.UseTextAlignment = false;
      xrTableCellNabywcaNIP.TextAlignment = TextAlignment.TopLeft;
      xrTableCellNabywcaNIP.Weight = 2.378778027804014D;
      //
      // xrTable4
      //
      xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 141.9167F);
      xrTable4.Name = "xrTable4";
      xrTable4.Rows.AddRange(new XRTableRow[] { xrTableRow5, xrTableRow6, xrTableRow15, xrTableRow26 });
      xrTable4.SizeF = new SizeF(313.9583F, 125F);
      //
      // xrTableRow5
      //
      xrTableRow5.Cells.AddRange(new XRTableCell[] { xrTableCellSprzedawcaLabel, xrTableCellSprzedawcaNazwa });
      xrTableRow5.Name = "xrTableRow5";
      xrTableRow5.Weight = 1D;
      //
      // xrTableCellSprzedawcaLabel
      //
      xrTableCellSprzedawcaLabel.BackColor = Color.Transparent;
      xrTableCellSprzedawcaLabel.Font = new Font("Verdana", 8.25F, FontStyle.Underline);
      xrTableCellSprzedawcaLabel.Name = "xrTableCellSprzedawcaLabel";
      xrTableCellSprzedawcaLabel.StylePriority.UseBackColor = false;
      xrTableCellSprzedawcaLabel.StylePriority.UseFont = false;
      xrTableCellSprzedawcaLabel.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaLabel.Text = "Sprzedawca:";
      xrTableCellSprzedawcaLabel.TextAlignment = TextAlignment.TopRight;
      xrTableCellSprzedawcaLabel.Weight = 0.7721403958650446D;
      //
      // xrTableCellSprzedawcaNazwa
      //
      xrTableCellSprzedawcaNazwa.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellSprzedawcaNazwa.Name = "xrTableCellSprzedawcaNazwa";
      xrTableCellSprzedawcaNazwa.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellSprzedawcaNazwa.StylePriority.UseFont = false;
      xrTableCellSprzedawcaNazwa.StylePriority.UsePadding = false;
      xrTableCellSprzedawcaNazwa.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaNazwa.TextAlignment = TextAlignment.TopLeft;
      xrTableCellSprzedawcaNazwa.Weight = 2.2278596041349554D;
      //
      // xrTableRow6
      //
      xrTableRow6.Cells.AddRange(new XRTableCell[] { xrTableCellMojaFirmaAdres2Label, xrTableCellSprzedawcaAdres });
      xrTableRow6.Name = "xrTableRow6";
      xrTableRow6.Weight = 1.999999694824219D;
      //
      // xrTableCellMojaFirmaAdres2Label
      //
      xrTableCellMojaFirmaAdres2Label.Name = "xrTableCellMojaFirmaAdres2Label";
      xrTableCellMojaFirmaAdres2Label.StylePriority.UseTextAlignment = false;
      xrTableCellMojaFirmaAdres2Label.TextAlignment = TextAlignment.TopRight;
      xrTableCellMojaFirmaAdres2Label.Weight = 0.7721403958650446D;
      //
      // xrTableCellSprzedawcaAdres
      //
      xrTableCellSprzedawcaAdres.Multiline = true;
      xrTableCellSprzedawcaAdres.Name = "xrTableCellSprzedawcaAdres";
      xrTableCellSprzedawcaAdres.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellSprzedawcaAdres.StylePriority.UsePadding = false;
      xrTableCellSprzedawcaAdres.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaAdres.TextAlignment = TextAlignment.TopLeft;
      xrTableCellSprzedawcaAdres.Weight = 2.2278596041349554D;
      //
      // xrTableRow15
      //
      xrTableRow15.Cells.AddRange(new XRTableCell[] { xrTableCellSprzedawcaNIPLabel, xrTableCellSprzedawcaNIP });
      xrTableRow15.Name = "xrTableRow15";
      xrTableRow15.Weight = 1.000000305175781D;
      //
      // xrTableCellSprzedawcaNIPLabel
      //
      xrTableCellSprzedawcaNIPLabel.Name = "xrTableCellSprzedawcaNIPLabel";
      xrTableCellSprzedawcaNIPLabel.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaNIPLabel.Text = "NIP:";
      xrTableCellSprzedawcaNIPLabel.TextAlignment = TextAlignment.TopRight;
      xrTableCellSprzedawcaNIPLabel.Weight = 0.7721403958650446D;
      //
      // xrTableCellSprzedawcaNIP
      //
      xrTableCellSprzedawcaNIP.Multiline = true;
      xrTableCellSprzedawcaNIP.Name = "xrTableCellSprzedawcaNIP";
      xrTableCellSprzedawcaNIP.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellSprzedawcaNIP.StylePriority.UsePadding = false;
      xrTableCellSprzedawcaNIP.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaNIP.TextAlignment = TextAlignment.TopLeft;
      xrTableCellSprzedawcaNIP.Weight = 2.2278596041349554D;
      //
      // xrTableRow26
      //
      xrTableRow26.Cells.AddRange(new XRTableCell[] { xrTableCellSprzedawcaNrRachLabel, xrTableCellSprzedawcaNrRach });
      xrTableRow26.Name = "xrTableRow26";
      xrTableRow26.Weight = 1.000000305175781D;
      //
      // xrTableCellSprzedawcaNrRachLabel
      //
      xrTableCellSprzedawcaNrRachLabel.Name = "xrTableCellSprzedawcaNrRachLabel";
      xrTableCellSprzedawcaNrRachLabel.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaNrRachLabel.Text = "Nr rach.:";
      xrTableCellSprzedawcaNrRachLabel.TextAlignment = TextAlignment.TopRight;
      xrTableCellSprzedawcaNrRachLabel.Weight = 0.7721403958650446D;
      //
      // xrTableCellSprzedawcaNrRach
      //
      xrTableCellSprzedawcaNrRach.Name = "xrTableCellSprzedawcaNrRach";
      xrTableCellSprzedawcaNrRach.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellSprzedawcaNrRach.StylePriority.UsePadding = false;
      xrTableCellSprzedawcaNrRach.StylePriority.UseTextAlignment = false;
      xrTableCellSprzedawcaNrRach.TextAlignment = TextAlignment.TopLeft;
      xrTableCellSprzedawcaNrRach.Weight = 2.2278596041349554D;
      //
      // xrTable7
      //
      xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(2.083575F, 70.04171F);
      xrTable7.Name = "xrTable7";
      xrTable7.Rows.AddRange(new XRTableRow[] { xrTableRow4, xrTableRow9 });
      xrTable7.SizeF = new SizeF(300F, 50F);
      //
      // xrTableRow4
      //
      xrTableRow4.Cells.AddRange(new XRTableCell[] { xrTableCell22, xrTableCellDataDokumentu });
      xrTableRow4.Name = "xrTableRow4";
      xrTableRow4.Weight = 1D;
      //
      // xrTableCell22
      //
      xrTableCell22.Name = "xrTableCell22";
      xrTableCell22.StylePriority.UseTextAlignment = false;
      xrTableCell22.Text = "Data wystawienia:";
      xrTableCell22.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCell22.Weight = 0.7494442749023438D;
      //
      // xrTableCellDataDokumentu
      //
      xrTableCellDataDokumentu.Name = "xrTableCellDataDokumentu";
      xrTableCellDataDokumentu.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellDataDokumentu.StylePriority.UsePadding = false;
      xrTableCellDataDokumentu.StylePriority.UseTextAlignment = false;
      xrTableCellDataDokumentu.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellDataDokumentu.Weight = 1.2505557250976562D;
      //
      // xrTableRow9
      //
      xrTableRow9.Cells.AddRange(new XRTableCell[] { xrTableCellDataOperacjiGospodarczejLabel, xrTableCellDataOperacjiGospodarczej });
      xrTableRow9.Name = "xrTableRow9";
      xrTableRow9.Weight = 1D;
      //
      // xrTableCellDataOperacjiGospodarczejLabel
      //
      xrTableCellDataOperacjiGospodarczejLabel.Name = "xrTableCellDataOperacjiGospodarczejLabel";
      xrTableCellDataOperacjiGospodarczejLabel.StylePriority.UseTextAlignment = false;
      xrTableCellDataOperacjiGospodarczejLabel.Text = "Data sprzedaży:";
      xrTableCellDataOperacjiGospodarczejLabel.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellDataOperacjiGospodarczejLabel.Weight = 0.7494442749023438D;
      //
      // xrTableCellDataOperacjiGospodarczej
      //
      xrTableCellDataOperacjiGospodarczej.Name = "xrTableCellDataOperacjiGospodarczej";
      xrTableCellDataOperacjiGospodarczej.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
      xrTableCellDataOperacjiGospodarczej.StylePriority.UsePadding = false;
      xrTableCellDataOperacjiGospodarczej.StylePriority.UseTextAlignment = false;
      xrTableCellDataOperacjiGospodarczej.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellDataOperacjiGospodarczej.Weight = 1.2505557250976562D;
      //
      // xrTable5
      //
      xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(2.083104F, 0F);
      xrTable5.Name = "xrTable5";
      xrTable5.Rows.AddRange(new XRTableRow[] { xrTableRow7 });
      xrTable5.SizeF = new SizeF(624.9165F, 25F);
      //
      // xrTableRow7
      //
      xrTableRow7.Cells.AddRange(new XRTableCell[] { xrTableCellUwagiLabel, xrTableCellUwagi });
      xrTableRow7.Name = "xrTableRow7";
      xrTableRow7.Weight = 1D;
      //
      // xrTableCellUwagiLabel
      //
      xrTableCellUwagiLabel.Name = "xrTableCellUwagiLabel";
      xrTableCellUwagiLabel.Text = "Uwagi:";
      xrTableCellUwagiLabel.Weight = 0.4895831298828125D;
      //
      // xrTableCellUwagi
      //
      xrTableCellUwagi.Multiline = true;
      xrTableCellUwagi.Name = "xrTableCellUwagi";
      xrTableCellUwagi.Weight = 5.98958251953125D;
      //
      // ReportFooter
      //
      ReportFooter.Controls.AddRange(new XRControl[] { xrBarCodeLinkPlatniczny, xrSubreportStawkiVAT, xrLabelKorektaPodatku, xrTablePrzyczynaKorekty, xrTable16, xrLabelPSPLink, xrTable12, xrTable3, xrTable10, xrTable11 });
      ReportFooter.HeightF = 317.7917F;
      ReportFooter.Name = "ReportFooter";
      ReportFooter.SubBands.AddRange(new SubBand[] { SubBandUwagi, SubBandAtrybuty, SubBandPodpisy, SubBandKSeFCodeQR });
      //
      // xrBarCodeLinkPlatniczny
      //
      xrBarCodeLinkPlatniczny.AutoModule = true;
      xrBarCodeLinkPlatniczny.LocationFloat = new DevExpress.Utils.PointFloat(506F, 185.625F);
      xrBarCodeLinkPlatniczny.Name = "xrBarCodeLinkPlatniczny";
      xrBarCodeLinkPlatniczny.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
      xrBarCodeLinkPlatniczny.ShowText = false;
      xrBarCodeLinkPlatniczny.SizeF = new SizeF(87.70789F, 72.99994F);
      qrCodeGeneratorLinkPlatniczy.CompactionMode = QRCodeCompactionMode.Byte;
      xrBarCodeLinkPlatniczny.Symbology = qrCodeGeneratorLinkPlatniczy;
      //
      // xrTablePrzyczynaKorekty
      //
      xrTablePrzyczynaKorekty.LocationFloat = new DevExpress.Utils.PointFloat(2.083104F, 279.4583F);
      xrTablePrzyczynaKorekty.Name = "xrTablePrzyczynaKorekty";
      xrTablePrzyczynaKorekty.Rows.AddRange(new XRTableRow[] { xrTableRow25 });
      xrTablePrzyczynaKorekty.SizeF = new SizeF(624.9167F, 25F);
      //
      // xrTableRow25
      //
      xrTableRow25.Cells.AddRange(new XRTableCell[] { xrTableCellPrzyczynaKorektyLabel, xrTableCellPrzyczynaKorekty });
      xrTableRow25.Name = "xrTableRow25";
      xrTableRow25.Weight = 1D;
      //
      // xrTableCellPrzyczynaKorektyLabel
      //
      xrTableCellPrzyczynaKorektyLabel.Name = "xrTableCellPrzyczynaKorektyLabel";
      xrTableCellPrzyczynaKorektyLabel.Text = "Przyczyna korekty:";
      xrTableCellPrzyczynaKorektyLabel.Weight = 1.1241678403061828D;
      //
      // xrTableCellPrzyczynaKorekty
      //
      xrTableCellPrzyczynaKorekty.Multiline = true;
      xrTableCellPrzyczynaKorekty.Name = "xrTableCellPrzyczynaKorekty";
      xrTableCellPrzyczynaKorekty.Weight = 5.124998441125886D;
      //
      // xrTable16
      //
      xrTable16.LocationFloat = new DevExpress.Utils.PointFloat(395.3644F, 71.66672F);
      xrTable16.Name = "xrTable16";
      xrTable16.Rows.AddRange(new XRTableRow[] { xrTableRow27 });
      xrTable16.SizeF = new SizeF(229.5523F, 25F);
      //
      // xrTableRow27
      //
      xrTableRow27.Cells.AddRange(new XRTableCell[] { xrTableCellAdnotacjeL });
      xrTableRow27.Name = "xrTableRow27";
      xrTableRow27.Weight = 1D;
      //
      // xrTableCellAdnotacjeL
      //
      xrTableCellAdnotacjeL.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellAdnotacjeL.Multiline = true;
      xrTableCellAdnotacjeL.Name = "xrTableCellAdnotacjeL";
      xrTableCellAdnotacjeL.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrTableCellAdnotacjeL.StylePriority.UseFont = false;
      xrTableCellAdnotacjeL.Weight = 1D;
      //
      // xrLabelPSPLink
      //
      xrLabelPSPLink.BackColor = Color.Silver;
      xrLabelPSPLink.Borders = BorderSide.All;
      xrLabelPSPLink.Font = new Font("Verdana", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrLabelPSPLink.ForeColor = Color.Black;
      xrLabelPSPLink.LocationFloat = new DevExpress.Utils.PointFloat(468.667F, 148.6667F);
      xrLabelPSPLink.Name = "xrLabelPSPLink";
      xrLabelPSPLink.NavigateUrl = "https://www.invoice-app.example";
      xrLabelPSPLink.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelPSPLink.SizeF = new SizeF(154.1663F, 23F);
      xrLabelPSPLink.StylePriority.UseBackColor = false;
      xrLabelPSPLink.StylePriority.UseBorders = false;
      xrLabelPSPLink.StylePriority.UseFont = false;
      xrLabelPSPLink.StylePriority.UseForeColor = false;
      xrLabelPSPLink.StylePriority.UseTextAlignment = false;
      xrLabelPSPLink.Text = "Zapłać online";
      xrLabelPSPLink.TextAlignment = TextAlignment.MiddleCenter;
      xrLabelPSPLink.Visible = false;
      xrLabelPSPLink.WordWrap = false;
      //
      // xrTable12
      //
      xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(2.083104F, 71.66672F);
      xrTable12.Name = "xrTable12";
      xrTable12.Rows.AddRange(new XRTableRow[] { xrTableRow21 });
      xrTable12.SizeF = new SizeF(248.875F, 25F);
      //
      // xrTableRow21
      //
      xrTableRow21.Cells.AddRange(new XRTableCell[] { xrTableCellAdnotacjeP });
      xrTableRow21.Name = "xrTableRow21";
      xrTableRow21.Weight = 1D;
      //
      // xrTableCellAdnotacjeP
      //
      xrTableCellAdnotacjeP.BorderWidth = 0F;
      xrTableCellAdnotacjeP.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTableCellAdnotacjeP.Multiline = true;
      xrTableCellAdnotacjeP.Name = "xrTableCellAdnotacjeP";
      xrTableCellAdnotacjeP.StylePriority.UseBorderWidth = false;
      xrTableCellAdnotacjeP.StylePriority.UseFont = false;
      xrTableCellAdnotacjeP.Weight = 6.479165649414063D;
      //
      // xrTable10
      //
      xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(2.083041F, 185.625F);
      xrTable10.Name = "xrTable10";
      xrTable10.Rows.AddRange(new XRTableRow[] { xrTableRow18, xrTableRow17, xrTableRow19 });
      xrTable10.SizeF = new SizeF(302.0833F, 74.99999F);
      //
      // xrTableRow18
      //
      xrTableRow18.Cells.AddRange(new XRTableCell[] { xrTableCellZaplaconoKwotaLabel, xrTableCellFormaPlatnosci });
      xrTableRow18.Name = "xrTableRow18";
      xrTableRow18.Weight = 1D;
      //
      // xrTableCellZaplaconoKwotaLabel
      //
      xrTableCellZaplaconoKwotaLabel.Name = "xrTableCellZaplaconoKwotaLabel";
      xrTableCellZaplaconoKwotaLabel.Text = "Forma płatności:";
      xrTableCellZaplaconoKwotaLabel.Weight = 1.1083332722654722D;
      //
      // xrTableCellFormaPlatnosci
      //
      xrTableCellFormaPlatnosci.Name = "xrTableCellFormaPlatnosci";
      xrTableCellFormaPlatnosci.Weight = 2.1312495524415587D;
      //
      // xrTableRow17
      //
      xrTableRow17.Cells.AddRange(new XRTableCell[] { xrTableCellFormPlatnosciLabel, xrTableCellTerminPlatnosci });
      xrTableRow17.Name = "xrTableRow17";
      xrTableRow17.Weight = 1D;
      //
      // xrTableCellFormPlatnosciLabel
      //
      xrTableCellFormPlatnosciLabel.Name = "xrTableCellFormPlatnosciLabel";
      xrTableCellFormPlatnosciLabel.Text = "Termin płatności:";
      xrTableCellFormPlatnosciLabel.Weight = 1.1083331959715341D;
      //
      // xrTableCellTerminPlatnosci
      //
      xrTableCellTerminPlatnosci.Name = "xrTableCellTerminPlatnosci";
      xrTableCellTerminPlatnosci.Weight = 2.131249628735497D;
      //
      // xrTableRow19
      //
      xrTableRow19.Cells.AddRange(new XRTableCell[] { xrTableCellTerminPlatnosciLabel, xrTableCellZaplaconoKwota });
      xrTableRow19.Name = "xrTableRow19";
      xrTableRow19.Weight = 1D;
      //
      // xrTableCellTerminPlatnosciLabel
      //
      xrTableCellTerminPlatnosciLabel.Name = "xrTableCellTerminPlatnosciLabel";
      xrTableCellTerminPlatnosciLabel.Text = "Zapłacono:";
      xrTableCellTerminPlatnosciLabel.Weight = 1.1083331196775958D;
      //
      // xrTableCellZaplaconoKwota
      //
      xrTableCellZaplaconoKwota.Name = "xrTableCellZaplaconoKwota";
      xrTableCellZaplaconoKwota.Weight = 2.1312497050294352D;
      //
      // xrTable11
      //
      xrTable11.AnchorVertical = VerticalAnchorStyles.Top;
      xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(2.083104F, 107.2917F);
      xrTable11.Name = "xrTable11";
      xrTable11.Rows.AddRange(new XRTableRow[] { xrTableRow20 });
      xrTable11.SizeF = new SizeF(349.5994F, 25F);
      //
      // xrTableRow20
      //
      xrTableRow20.Cells.AddRange(new XRTableCell[] { xrTableCellAdnotacjePrawne });
      xrTableRow20.Name = "xrTableRow20";
      xrTableRow20.Weight = 1D;
      //
      // xrTableCellAdnotacjePrawne
      //
      xrTableCellAdnotacjePrawne.BorderWidth = 0F;
      xrTableCellAdnotacjePrawne.Multiline = true;
      xrTableCellAdnotacjePrawne.Name = "xrTableCellAdnotacjePrawne";
      xrTableCellAdnotacjePrawne.StylePriority.UseBorderWidth = false;
      xrTableCellAdnotacjePrawne.Weight = 6.479165649414063D;
      //
      // SubBandUwagi
      //
      SubBandUwagi.Controls.AddRange(new XRControl[] { xrTable5 });
      SubBandUwagi.HeightF = 33.33333F;
      SubBandUwagi.Name = "SubBandUwagi";
      //
      // SubBandAtrybuty
      //
      SubBandAtrybuty.Controls.AddRange(new XRControl[] { xrSubreportAtrybuty });
      SubBandAtrybuty.HeightF = 38.33333F;
      SubBandAtrybuty.Name = "SubBandAtrybuty";
      //
      // xrSubreportAtrybuty
      //
      xrSubreportAtrybuty.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrSubreportAtrybuty.Name = "xrSubreportAtrybuty";
      xrSubreportAtrybuty.ReportSource = new XtraReportSubReportAtrybuty();
      xrSubreportAtrybuty.SizeF = new SizeF(624.9167F, 23.00001F);
      //
      // SubBandPodpisy
      //
      SubBandPodpisy.Controls.AddRange(new XRControl[] { xrTable8, xrTable1 });
      SubBandPodpisy.HeightF = 69.16666F;
      SubBandPodpisy.Name = "SubBandPodpisy";
      //
      // xrTable8
      //
      xrTable8.BorderColor = Color.Gainsboro;
      xrTable8.Borders = BorderSide.All;
      xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(320.8334F, 10F);
      xrTable8.Name = "xrTable8";
      xrTable8.Rows.AddRange(new XRTableRow[] { xrTableRow11, xrTableRow12 });
      xrTable8.SizeF = new SizeF(304.0831F, 50F);
      xrTable8.StylePriority.UseBorderColor = false;
      xrTable8.StylePriority.UseBorders = false;
      //
      // xrTableRow11
      //
      xrTableRow11.Cells.AddRange(new XRTableCell[] { xrTableCellWystawil });
      xrTableRow11.Name = "xrTableRow11";
      xrTableRow11.Weight = 1.4140344438209427D;
      //
      // xrTableCellWystawil
      //
      xrTableCellWystawil.Name = "xrTableCellWystawil";
      xrTableCellWystawil.StylePriority.UseTextAlignment = false;
      xrTableCellWystawil.TextAlignment = TextAlignment.BottomCenter;
      xrTableCellWystawil.Weight = 3D;
      //
      // xrTableRow12
      //
      xrTableRow12.Cells.AddRange(new XRTableCell[] { xrTableCellWystawilLabel });
      xrTableRow12.Name = "xrTableRow12";
      xrTableRow12.Weight = 0.5859655561790573D;
      //
      // xrTableCellWystawilLabel
      //
      xrTableCellWystawilLabel.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrTableCellWystawilLabel.Name = "xrTableCellWystawilLabel";
      xrTableCellWystawilLabel.StylePriority.UseFont = false;
      xrTableCellWystawilLabel.StylePriority.UseTextAlignment = false;
      xrTableCellWystawilLabel.Text = "imię, nazwisko i podpis osoby upoważnonej do wystawienia dokumentu";
      xrTableCellWystawilLabel.TextAlignment = TextAlignment.BottomCenter;
      xrTableCellWystawilLabel.Weight = 3D;
      //
      // xrTable1
      //
      xrTable1.BorderColor = Color.Gainsboro;
      xrTable1.Borders = BorderSide.All;
      xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(2.083308F, 10F);
      xrTable1.Name = "xrTable1";
      xrTable1.Rows.AddRange(new XRTableRow[] { xrTableRow28, xrTableRow29 });
      xrTable1.SizeF = new SizeF(287.9164F, 50F);
      xrTable1.StylePriority.UseBorderColor = false;
      xrTable1.StylePriority.UseBorders = false;
      //
      // xrTableRow28
      //
      xrTableRow28.Cells.AddRange(new XRTableCell[] { xrTableCellOtrzymal });
      xrTableRow28.Name = "xrTableRow28";
      xrTableRow28.Weight = 1.4140344438209427D;
      //
      // xrTableCellOtrzymal
      //
      xrTableCellOtrzymal.Name = "xrTableCellOtrzymal";
      xrTableCellOtrzymal.StylePriority.UseTextAlignment = false;
      xrTableCellOtrzymal.TextAlignment = TextAlignment.BottomCenter;
      xrTableCellOtrzymal.Weight = 3D;
      //
      // xrTableRow29
      //
      xrTableRow29.Cells.AddRange(new XRTableCell[] { xrTableCell4 });
      xrTableRow29.Name = "xrTableRow29";
      xrTableRow29.Weight = 0.5859655561790573D;
      //
      // xrTableCell4
      //
      xrTableCell4.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrTableCell4.Name = "xrTableCell4";
      xrTableCell4.StylePriority.UseFont = false;
      xrTableCell4.StylePriority.UseTextAlignment = false;
      xrTableCell4.Text = "imię, nazwisko i podpis osoby upoważnonej do odbioru dokumentu";
      xrTableCell4.TextAlignment = TextAlignment.BottomCenter;
      xrTableCell4.Weight = 3D;
      //
      // SubBandKSeFCodeQR
      //
      SubBandKSeFCodeQR.Controls.AddRange(new XRControl[] { xrLabelKSeFQRCode1, xrLabelKSeFQRCode2, xrLabelKSeFQRCode2Info, xrBarCodeKSeFQRCode2, xrLabelKSeFQRCode1Info, xrBarCodeKSeFQRCode1 });
      SubBandKSeFCodeQR.HeightF = 124.3332F;
      SubBandKSeFCodeQR.Name = "SubBandKSeFCodeQR";
      SubBandKSeFCodeQR.Visible = false;
      //
      // xrLabelKSeFQRCode1
      //
      xrLabelKSeFQRCode1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100.8332F);
      xrLabelKSeFQRCode1.Name = "xrLabelKSeFQRCode1";
      xrLabelKSeFQRCode1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelKSeFQRCode1.SizeF = new SizeF(289.9997F, 23.00001F);
      xrLabelKSeFQRCode1.StylePriority.UseTextAlignment = false;
      xrLabelKSeFQRCode1.Text = "OFFLINE";
      xrLabelKSeFQRCode1.TextAlignment = TextAlignment.TopLeft;
      //
      // xrLabelKSeFQRCode2
      //
      xrLabelKSeFQRCode2.LocationFloat = new DevExpress.Utils.PointFloat(529.1672F, 100.8332F);
      xrLabelKSeFQRCode2.Name = "xrLabelKSeFQRCode2";
      xrLabelKSeFQRCode2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelKSeFQRCode2.SizeF = new SizeF(97.83313F, 23.00001F);
      xrLabelKSeFQRCode2.StylePriority.UseTextAlignment = false;
      xrLabelKSeFQRCode2.Text = "CERTYFIKAT";
      xrLabelKSeFQRCode2.TextAlignment = TextAlignment.TopCenter;
      //
      // xrLabelKSeFQRCode2Info
      //
      xrLabelKSeFQRCode2Info.LocationFloat = new DevExpress.Utils.PointFloat(320.8334F, 0F);
      xrLabelKSeFQRCode2Info.Multiline = true;
      xrLabelKSeFQRCode2Info.Name = "xrLabelKSeFQRCode2Info";
      xrLabelKSeFQRCode2Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelKSeFQRCode2Info.SizeF = new SizeF(208.3337F, 100.8332F);
      xrLabelKSeFQRCode2Info.StylePriority.UseTextAlignment = false;
      xrLabelKSeFQRCode2Info.Text = "Kliknij lub zeskanuj, aby sprawdzić ceryfikat wystawcy e-Faktury";
      xrLabelKSeFQRCode2Info.TextAlignment = TextAlignment.MiddleRight;
      //
      // xrBarCodeKSeFQRCode2
      //
      xrBarCodeKSeFQRCode2.Alignment = TextAlignment.MiddleJustify;
      xrBarCodeKSeFQRCode2.AutoModule = true;
      xrBarCodeKSeFQRCode2.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrBarCodeKSeFQRCode2.LocationFloat = new DevExpress.Utils.PointFloat(529.1671F, 0F);
      xrBarCodeKSeFQRCode2.Name = "xrBarCodeKSeFQRCode2";
      xrBarCodeKSeFQRCode2.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
      xrBarCodeKSeFQRCode2.ShowText = false;
      xrBarCodeKSeFQRCode2.SizeF = new SizeF(97.83318F, 100.8333F);
      xrBarCodeKSeFQRCode2.StylePriority.UseFont = false;
      xrBarCodeKSeFQRCode2.StylePriority.UseTextAlignment = false;
      qrCodeGeneratorKSeF2.CompactionMode = QRCodeCompactionMode.Byte;
      xrBarCodeKSeFQRCode2.Symbology = qrCodeGeneratorKSeF2;
      xrBarCodeKSeFQRCode2.Text = "CERTYFIKAT";
      xrBarCodeKSeFQRCode2.TextAlignment = TextAlignment.MiddleJustify;
      //
      // xrLabelKSeFQRCode1Info
      //
      xrLabelKSeFQRCode1Info.LocationFloat = new DevExpress.Utils.PointFloat(97.83318F, 0F);
      xrLabelKSeFQRCode1Info.Multiline = true;
      xrLabelKSeFQRCode1Info.Name = "xrLabelKSeFQRCode1Info";
      xrLabelKSeFQRCode1Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelKSeFQRCode1Info.SizeF = new SizeF(192.1665F, 100.8332F);
      xrLabelKSeFQRCode1Info.StylePriority.UseTextAlignment = false;
      xrLabelKSeFQRCode1Info.Text = "Kliknij lub zeskanuj, aby sprawdzić czy twoja e-Faktura znajduje się w KSeF";
      xrLabelKSeFQRCode1Info.TextAlignment = TextAlignment.MiddleLeft;
      //
      // xrBarCodeKSeFQRCode1
      //
      xrBarCodeKSeFQRCode1.Alignment = TextAlignment.MiddleJustify;
      xrBarCodeKSeFQRCode1.AutoModule = true;
      xrBarCodeKSeFQRCode1.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrBarCodeKSeFQRCode1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrBarCodeKSeFQRCode1.Name = "xrBarCodeKSeFQRCode1";
      xrBarCodeKSeFQRCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
      xrBarCodeKSeFQRCode1.ShowText = false;
      xrBarCodeKSeFQRCode1.SizeF = new SizeF(97.83318F, 100.8333F);
      xrBarCodeKSeFQRCode1.StylePriority.UseFont = false;
      xrBarCodeKSeFQRCode1.StylePriority.UseTextAlignment = false;
      qrCodeGeneratorKSeF1.CompactionMode = QRCodeCompactionMode.Byte;
      xrBarCodeKSeFQRCode1.Symbology = qrCodeGeneratorKSeF1;
      xrBarCodeKSeFQRCode1.Text = "OFFLINE";
      xrBarCodeKSeFQRCode1.TextAlignment = TextAlignment.MiddleJustify;
      //
      // ReportHeader
      //
      ReportHeader.Controls.AddRange(new XRControl[] { xrLabelDuplikat, xrLabelNumerWewnetrzny, xrLabelNumerWewnetrznyLabel, xrTable15, xrLabelTytulFaktury, xrTable7, xrTable4, xrTable9 });
      ReportHeader.HeightF = 277.6667F;
      ReportHeader.Name = "ReportHeader";
      //
      // xrLabelDuplikat
      //
      xrLabelDuplikat.Font = new Font("Verdana", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelDuplikat.ForeColor = Color.Red;
      xrLabelDuplikat.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35.5F);
      xrLabelDuplikat.Name = "xrLabelDuplikat";
      xrLabelDuplikat.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelDuplikat.SizeF = new SizeF(297.9165F, 23F);
      xrLabelDuplikat.StylePriority.UseFont = false;
      xrLabelDuplikat.StylePriority.UseForeColor = false;
      xrLabelDuplikat.Text = "DUPLIKAT";
      xrLabelDuplikat.Visible = false;
      //
      // xrLabelNumerWewnetrzny
      //
      xrLabelNumerWewnetrzny.CanShrink = true;
      xrLabelNumerWewnetrzny.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelNumerWewnetrzny.ForeColor = Color.SteelBlue;
      xrLabelNumerWewnetrzny.LocationFloat = new DevExpress.Utils.PointFloat(387.0002F, 24.0417F);
      xrLabelNumerWewnetrzny.Name = "xrLabelNumerWewnetrzny";
      xrLabelNumerWewnetrzny.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelNumerWewnetrzny.SizeF = new SizeF(239.9999F, 23F);
      xrLabelNumerWewnetrzny.StylePriority.UseFont = false;
      xrLabelNumerWewnetrzny.StylePriority.UseForeColor = false;
      xrLabelNumerWewnetrzny.StylePriority.UseTextAlignment = false;
      xrLabelNumerWewnetrzny.Text = "xrLabelNumerWewnetrzny";
      xrLabelNumerWewnetrzny.TextAlignment = TextAlignment.MiddleRight;
      //
      // xrLabelNumerWewnetrznyLabel
      //
      xrLabelNumerWewnetrznyLabel.CanShrink = true;
      xrLabelNumerWewnetrznyLabel.Font = new Font("Verdana", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrLabelNumerWewnetrznyLabel.LocationFloat = new DevExpress.Utils.PointFloat(387.0004F, 0F);
      xrLabelNumerWewnetrznyLabel.Name = "xrLabelNumerWewnetrznyLabel";
      xrLabelNumerWewnetrznyLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelNumerWewnetrznyLabel.SizeF = new SizeF(239.9997F, 23F);
      xrLabelNumerWewnetrznyLabel.StylePriority.UseFont = false;
      xrLabelNumerWewnetrznyLabel.StylePriority.UseTextAlignment = false;
      xrLabelNumerWewnetrznyLabel.Text = "Numer faktury";
      xrLabelNumerWewnetrznyLabel.TextAlignment = TextAlignment.BottomRight;
      //
      // xrTable15
      //
      xrTable15.LocationFloat = new DevExpress.Utils.PointFloat(320.8334F, 70.04171F);
      xrTable15.Name = "xrTable15";
      xrTable15.Rows.AddRange(new XRTableRow[] { xrTableRow24, xrTableRow8 });
      xrTable15.SizeF = new SizeF(306.1669F, 50F);
      //
      // xrTableRow24
      //
      xrTableRow24.Cells.AddRange(new XRTableCell[] { xrTableCellFakturaKorygowanaNumerLabel, xrTableCellFakturaKorygowanaNumer });
      xrTableRow24.Name = "xrTableRow24";
      xrTableRow24.Weight = 1D;
      //
      // xrTableCellFakturaKorygowanaNumerLabel
      //
      xrTableCellFakturaKorygowanaNumerLabel.Name = "xrTableCellFakturaKorygowanaNumerLabel";
      xrTableCellFakturaKorygowanaNumerLabel.StylePriority.UseTextAlignment = false;
      xrTableCellFakturaKorygowanaNumerLabel.Text = "Faktura korygowana:";
      xrTableCellFakturaKorygowanaNumerLabel.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellFakturaKorygowanaNumerLabel.Weight = 0.8592801284131248D;
      //
      // xrTableCellFakturaKorygowanaNumer
      //
      xrTableCellFakturaKorygowanaNumer.Name = "xrTableCellFakturaKorygowanaNumer";
      xrTableCellFakturaKorygowanaNumer.StylePriority.UseTextAlignment = false;
      xrTableCellFakturaKorygowanaNumer.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellFakturaKorygowanaNumer.Weight = 1.1407204819382513D;
      //
      // xrTableRow8
      //
      xrTableRow8.Cells.AddRange(new XRTableCell[] { xrTableCellMiejsceWystawieniaLabel, xrTableCellMiejsceWystawienia });
      xrTableRow8.Name = "xrTableRow8";
      xrTableRow8.Weight = 1D;
      //
      // xrTableCellMiejsceWystawieniaLabel
      //
      xrTableCellMiejsceWystawieniaLabel.Name = "xrTableCellMiejsceWystawieniaLabel";
      xrTableCellMiejsceWystawieniaLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrTableCellMiejsceWystawieniaLabel.StylePriority.UseTextAlignment = false;
      xrTableCellMiejsceWystawieniaLabel.Text = "Miejsce wystawienia:";
      xrTableCellMiejsceWystawieniaLabel.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellMiejsceWystawieniaLabel.Weight = 0.8592801284131248D;
      //
      // xrTableCellMiejsceWystawienia
      //
      xrTableCellMiejsceWystawienia.Name = "xrTableCellMiejsceWystawienia";
      xrTableCellMiejsceWystawienia.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrTableCellMiejsceWystawienia.StylePriority.UseTextAlignment = false;
      xrTableCellMiejsceWystawienia.TextAlignment = TextAlignment.MiddleLeft;
      xrTableCellMiejsceWystawienia.Weight = 1.1407204819382513D;
      //
      // DetailReportPozycjeKorygowane
      //
      DetailReportPozycjeKorygowane.Bands.AddRange(new Band[] { Detail1, GroupHeaderPozycjeKorygowane });
      DetailReportPozycjeKorygowane.Level = 0;
      DetailReportPozycjeKorygowane.Name = "DetailReportPozycjeKorygowane";
      //
      // Detail1
      //
      Detail1.Controls.AddRange(new XRControl[] { xrTablePozycjeKorygowane });
      Detail1.HeightF = 25F;
      Detail1.Name = "Detail1";
      //
      // GroupHeaderPozycjeKorygowane
      //
      GroupHeaderPozycjeKorygowane.Controls.AddRange(new XRControl[] { xrLabelPrzedKorekta, xrTablePozycjeKorygowaneHeader });
      GroupHeaderPozycjeKorygowane.HeightF = 76.04166F;
      GroupHeaderPozycjeKorygowane.Name = "GroupHeaderPozycjeKorygowane";
      //
      // xrLabelPrzedKorekta
      //
      xrLabelPrzedKorekta.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrLabelPrzedKorekta.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 13.45832F);
      xrLabelPrzedKorekta.Name = "xrLabelPrzedKorekta";
      xrLabelPrzedKorekta.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelPrzedKorekta.SizeF = new SizeF(195.9855F, 23F);
      xrLabelPrzedKorekta.StylePriority.UseFont = false;
      xrLabelPrzedKorekta.Text = "Przed korektą";
      //
      // DetailReportPozycje
      //
      DetailReportPozycje.Bands.AddRange(new Band[] { Detail2, GroupHeaderPozycje });
      DetailReportPozycje.Level = 1;
      DetailReportPozycje.Name = "DetailReportPozycje";
      //
      // Detail2
      //
      Detail2.Controls.AddRange(new XRControl[] { xrTablePozycje });
      Detail2.HeightF = 25F;
      Detail2.Name = "Detail2";
      //
      // xrTablePozycje
      //
      xrTablePozycje.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
      xrTablePozycje.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
      xrTablePozycje.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrTablePozycje.Name = "xrTablePozycje";
      xrTablePozycje.Rows.AddRange(new XRTableRow[] { xrTableRow22 });
      xrTablePozycje.SizeF = new SizeF(627F, 25F);
      xrTablePozycje.StylePriority.UseBorders = false;
      xrTablePozycje.StylePriority.UseFont = false;
      //
      // xrTableRow22
      //
      xrTableRow22.Cells.AddRange(new XRTableCell[] { xrTablePozycjeCellNazwa, xrTableCell11, xrTableCell19, xrTablePozycjeCellCenaNetto, xrTablePozycjeCellCenaBrutto, xrTableCell24, xrTableCell25, xrTableCell26, xrTableCell27 });
      xrTableRow22.Name = "xrTableRow22";
      xrTableRow22.Weight = 1D;
      //
      // xrTablePozycjeCellNazwa
      //
      xrTablePozycjeCellNazwa.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Nazwa]") });
      xrTablePozycjeCellNazwa.Multiline = true;
      xrTablePozycjeCellNazwa.Name = "xrTablePozycjeCellNazwa";
      xrTablePozycjeCellNazwa.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeCellNazwa.StylePriority.UsePadding = false;
      xrTablePozycjeCellNazwa.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellNazwa.Text = "xrTableCell1";
      xrTablePozycjeCellNazwa.TextAlignment = TextAlignment.MiddleLeft;
      xrTablePozycjeCellNazwa.Weight = 0.9855767136071227D;
      //
      // xrTableCell11
      //
      xrTableCell11.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Ilosc]") });
      xrTableCell11.Name = "xrTableCell11";
      xrTableCell11.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell11.StylePriority.UsePadding = false;
      xrTableCell11.StylePriority.UseTextAlignment = false;
      xrTableCell11.Text = "xrTableCell2";
      xrTableCell11.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell11.Weight = 0.26923094168220385D;
      //
      // xrTableCell19
      //
      xrTableCell19.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[JednostkaMiary]") });
      xrTableCell19.Name = "xrTableCell19";
      xrTableCell19.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell19.StylePriority.UsePadding = false;
      xrTableCell19.StylePriority.UseTextAlignment = false;
      xrTableCell19.Text = "xrTableCell3";
      xrTableCell19.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell19.Weight = 0.13942313922227895D;
      //
      // xrTablePozycjeCellCenaNetto
      //
      xrTablePozycjeCellCenaNetto.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CenaNetto]") });
      xrTablePozycjeCellCenaNetto.Name = "xrTablePozycjeCellCenaNetto";
      xrTablePozycjeCellCenaNetto.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeCellCenaNetto.StylePriority.UsePadding = false;
      xrTablePozycjeCellCenaNetto.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellCenaNetto.TextAlignment = TextAlignment.MiddleRight;
      xrTablePozycjeCellCenaNetto.TextFormatString = "{0:0.00}";
      xrTablePozycjeCellCenaNetto.Weight = 0.2884615836058912D;
      //
      // xrTablePozycjeCellCenaBrutto
      //
      xrTablePozycjeCellCenaBrutto.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CenaBrutto]") });
      xrTablePozycjeCellCenaBrutto.Name = "xrTablePozycjeCellCenaBrutto";
      xrTablePozycjeCellCenaBrutto.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTablePozycjeCellCenaBrutto.StylePriority.UsePadding = false;
      xrTablePozycjeCellCenaBrutto.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellCenaBrutto.TextAlignment = TextAlignment.MiddleRight;
      xrTablePozycjeCellCenaBrutto.TextFormatString = "{0:0.00}";
      xrTablePozycjeCellCenaBrutto.Weight = 0.2884615836058912D;
      //
      // xrTableCell24
      //
      xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,[WartoscBrutto],[WartoscNetto])") });
      xrTableCell24.Name = "xrTableCell24";
      xrTableCell24.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell24.StylePriority.UsePadding = false;
      xrTableCell24.StylePriority.UseTextAlignment = false;
      xrTableCell24.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell24.TextFormatString = "{0:0.00}";
      xrTableCell24.Weight = 0.40144213952959956D;
      //
      // xrTableCell25
      //
      xrTableCell25.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'Marża',[StawkaVatNazwa])") });
      xrTableCell25.Name = "xrTableCell25";
      xrTableCell25.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell25.StylePriority.UsePadding = false;
      xrTableCell25.StylePriority.UseTextAlignment = false;
      xrTableCell25.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell25.TextFormatString = "{0:0}";
      xrTableCell25.Weight = 0.2812497740524841D;
      //
      // xrTableCell26
      //
      xrTableCell26.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'',[WartoscVat])") });
      xrTableCell26.Name = "xrTableCell26";
      xrTableCell26.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell26.StylePriority.UsePadding = false;
      xrTableCell26.StylePriority.UseTextAlignment = false;
      xrTableCell26.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell26.TextFormatString = "{0:0.00}";
      xrTableCell26.Weight = 0.2860580742289396D;
      //
      // xrTableCell27
      //
      xrTableCell27.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[WartoscBrutto]") });
      xrTableCell27.Name = "xrTableCell27";
      xrTableCell27.Padding = new PaddingInfo(2, 2, 2, 2, 100F);
      xrTableCell27.StylePriority.UsePadding = false;
      xrTableCell27.StylePriority.UseTextAlignment = false;
      xrTableCell27.TextAlignment = TextAlignment.MiddleRight;
      xrTableCell27.TextFormatString = "{0:0.00}";
      xrTableCell27.Weight = 0.3485576340714801D;
      //
      // GroupHeaderPozycje
      //
      GroupHeaderPozycje.Controls.AddRange(new XRControl[] { xrLabelPoKorekcie, xrTablePozycjeHeader });
      GroupHeaderPozycje.HeightF = 77.08334F;
      GroupHeaderPozycje.Name = "GroupHeaderPozycje";
      //
      // xrLabelPoKorekcie
      //
      xrLabelPoKorekcie.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrLabelPoKorekcie.LocationFloat = new DevExpress.Utils.PointFloat(10.00009F, 14.50001F);
      xrLabelPoKorekcie.Name = "xrLabelPoKorekcie";
      xrLabelPoKorekcie.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrLabelPoKorekcie.SizeF = new SizeF(195.9855F, 23F);
      xrLabelPoKorekcie.StylePriority.UseFont = false;
      xrLabelPoKorekcie.Text = "Po korekcie";
      //
      // xrTablePozycjeHeader
      //
      xrTablePozycjeHeader.BackColor = Color.WhiteSmoke;
      xrTablePozycjeHeader.Borders = BorderSide.All;
      xrTablePozycjeHeader.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
      xrTablePozycjeHeader.LocationFloat = new DevExpress.Utils.PointFloat(6.357829E-05F, 37.5F);
      xrTablePozycjeHeader.Name = "xrTablePozycjeHeader";
      xrTablePozycjeHeader.Rows.AddRange(new XRTableRow[] { xrTableRow23 });
      xrTablePozycjeHeader.SizeF = new SizeF(627F, 39.58333F);
      xrTablePozycjeHeader.StylePriority.UseBackColor = false;
      xrTablePozycjeHeader.StylePriority.UseBorders = false;
      xrTablePozycjeHeader.StylePriority.UseFont = false;
      //
      // xrTableRow23
      //
      xrTableRow23.Cells.AddRange(new XRTableCell[] { xrTablePozycjeCellNazwaHeader, xrTableCell30, xrTableCell31, xrTablePozycjeCellCenaNettoHeader, xrTablePozycjeCellCenaBruttoHeader, xrTableCell33, xrTableCell34, xrTableCell35, xrTableCell36 });
      xrTableRow23.Name = "xrTableRow23";
      xrTableRow23.Weight = 1D;
      //
      // xrTablePozycjeCellNazwaHeader
      //
      xrTablePozycjeCellNazwaHeader.Multiline = true;
      xrTablePozycjeCellNazwaHeader.Name = "xrTablePozycjeCellNazwaHeader";
      xrTablePozycjeCellNazwaHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellNazwaHeader.Text = "Nazwa towaru / usługi";
      xrTablePozycjeCellNazwaHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeCellNazwaHeader.Weight = 0.9855768544575096D;
      //
      // xrTableCell30
      //
      xrTableCell30.Name = "xrTableCell30";
      xrTableCell30.StylePriority.UseTextAlignment = false;
      xrTableCell30.Text = "Ilość";
      xrTableCell30.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell30.Weight = 0.2692307832255187D;
      //
      // xrTableCell31
      //
      xrTableCell31.Name = "xrTableCell31";
      xrTableCell31.StylePriority.UseTextAlignment = false;
      xrTableCell31.Text = "JM";
      xrTableCell31.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell31.Weight = 0.13942315682857734D;
      //
      // xrTablePozycjeCellCenaNettoHeader
      //
      xrTablePozycjeCellCenaNettoHeader.Name = "xrTablePozycjeCellCenaNettoHeader";
      xrTablePozycjeCellCenaNettoHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellCenaNettoHeader.Text = "Cena netto";
      xrTablePozycjeCellCenaNettoHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeCellCenaNettoHeader.Weight = 0.2884615836058912D;
      //
      // xrTablePozycjeCellCenaBruttoHeader
      //
      xrTablePozycjeCellCenaBruttoHeader.Name = "xrTablePozycjeCellCenaBruttoHeader";
      xrTablePozycjeCellCenaBruttoHeader.StylePriority.UseTextAlignment = false;
      xrTablePozycjeCellCenaBruttoHeader.Text = "Cena brutto";
      xrTablePozycjeCellCenaBruttoHeader.TextAlignment = TextAlignment.MiddleCenter;
      xrTablePozycjeCellCenaBruttoHeader.Weight = 0.2884615836058912D;
      //
      // xrTableCell33
      //
      xrTableCell33.Name = "xrTableCell33";
      xrTableCell33.StylePriority.UseTextAlignment = false;
      xrTableCell33.Text = "Wartość netto";
      xrTableCell33.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell33.Weight = 0.40144213952959956D;
      //
      // xrTableCell34
      //
      xrTableCell34.Name = "xrTableCell34";
      xrTableCell34.StylePriority.UseTextAlignment = false;
      xrTableCell34.Text = "Stawka VAT %";
      xrTableCell34.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell34.Weight = 0.2812500557532582D;
      //
      // xrTableCell35
      //
      xrTableCell35.Name = "xrTableCell35";
      xrTableCell35.StylePriority.UseTextAlignment = false;
      xrTableCell35.Text = "Wartość VAT";
      xrTableCell35.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell35.Weight = 0.2860577925281655D;
      //
      // xrTableCell36
      //
      xrTableCell36.Name = "xrTableCell36";
      xrTableCell36.StylePriority.UseTextAlignment = false;
      xrTableCell36.Text = "Wartość brutto";
      xrTableCell36.TextAlignment = TextAlignment.MiddleCenter;
      xrTableCell36.Weight = 0.3485576340714801D;
      //
      // bindingSourcePozycje
      //
      bindingSourcePozycje.DataSource = typeof(DokumentPozycja);
      //
      // XtraReportFakturaFVSK
      //
      this.Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, ReportFooter, ReportHeader, DetailReportPozycjeKorygowane, DetailReportPozycje });
      this.DataSource = bindingSourcePozycje;
      this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
      this.Margins = new System.Drawing.Printing.Margins(100, 100, 49, 100);
      this.PageHeight = 1169;
      this.PageWidth = 827;
      this.PaperKind = System.Drawing.Printing.PaperKind.A4;
      this.Version = "17.2";
      ((ISupportInitialize)xrTablePozycjeKorygowane).EndInit();
      ((ISupportInitialize)xrTable3).EndInit();
      ((ISupportInitialize)xrTablePozycjeKorygowaneHeader).EndInit();
      ((ISupportInitialize)xrTable9).EndInit();
      ((ISupportInitialize)xrTable4).EndInit();
      ((ISupportInitialize)xrTable7).EndInit();
      ((ISupportInitialize)xrTable5).EndInit();
      ((ISupportInitialize)xrTablePrzyczynaKorekty).EndInit();
      ((ISupportInitialize)xrTable16).EndInit();
      ((ISupportInitialize)xrTable12).EndInit();
      ((ISupportInitialize)xrTable10).EndInit();
      ((ISupportInitialize)xrTable11).EndInit();
      ((ISupportInitialize)xrTable8).EndInit();
      ((ISupportInitialize)xrTable1).EndInit();
      ((ISupportInitialize)xrTable15).EndInit();
      ((ISupportInitialize)xrTablePozycje).EndInit();
      ((ISupportInitialize)xrTablePozycjeHeader).EndInit();
      ((ISupportInitialize)bindingSourcePozycje).EndInit();
      ((ISupportInitialize)this).EndInit();
    }
    #endregion
  }
}
