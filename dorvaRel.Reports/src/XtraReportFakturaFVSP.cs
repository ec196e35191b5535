/*
 * Fills a pro forma invoice layout from a ReportFakturaVAT object. LoadData points the report at
 * its line items and the two subreports at the VAT summary and printed attributes, then copies
 * party, date, payment and annotation values into fixed cells. One of the two unit-price columns
 * is removed from both the header and detail tables, chosen by LiczOdCenBrutto. Several optional
 * fields hide their labels when empty, and the online payment label appears only when a link is
 * supplied.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;


using dorvaRel.ORM.Models.Dokumenty;
using IReport;

namespace dorvaRel.Reports
{
    public partial class XtraReportFakturaFVSP : MyXtraReportBase, IReport.IReport
    {
        /// <summary>
        /// A fixed identifier is returned on every call, so each instance reports the same id.
        /// </summary>
        public Guid ReportId { get { return new Guid("{FE41D4B6-239C-46F9-BAAD-486154403518}"); } }

        public string ReportGroupName
        {
            get { return "Moja firma"; }
        }

        public string ReportName
        {
            get { return "PROFORMA VAT"; }
        }

        public string ReportLayoutFile { get { return ""; } }

        public IMyXtraReport Report { get { return this; } }

        public string DocumentName { get; set; }

        public XtraReportFakturaFVSP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The argument must be a ReportFakturaVAT. Any other type makes the cast throw
        /// InvalidCastException, and null fails with NullReferenceException at the first property
        /// access.
        /// </summary>
        public override void LoadData(Object o)
        {

            ORM.Models.Reports.ReportFakturaVAT f = (ORM.Models.Reports.ReportFakturaVAT)o;

            this.DataSource = f.Pozycje;
            this.xrSubreportStawkiVAT.ReportSource.DataSource = f.VATSummary;
            this.xrSubreportAtrybuty.ReportSource.DataSource = f.AtrybutyNaWydruku;

            xrLabelTytulFaktury.Text = f.GetTytulDokumentu();
            xrLabelNumerWewnetrzny.Text = f.NumerWewnetrzny;

            // Prices computed from gross drop the net price column; any value other than true
            // drops the gross one. Header and detail columns are deleted as a pair, each inside
            // BeginInit/EndInit, so both tables keep the same column count and stay aligned.
            if (f.LiczOdCenBrutto == true)
            {
                xrTablePozycjeHeader.BeginInit();
                this.xrTablePozycjeHeader.DeleteColumn(this.xrTableCellCenaNettoHeader);
                xrTablePozycjeHeader.EndInit();

                xrTablePozycje.BeginInit();
                this.xrTablePozycje.DeleteColumn(this.xrTableCellCenaNetto);
                xrTablePozycje.EndInit();
            }
            else
            {
                xrTablePozycjeHeader.BeginInit();
                this.xrTablePozycjeHeader.DeleteColumn(this.xrTableCellCenaBruttoHeader);
                xrTablePozycjeHeader.EndInit();

                xrTablePozycje.BeginInit();
                this.xrTablePozycje.DeleteColumn(this.xrTableCellCenaBrutto);
                xrTablePozycje.EndInit();
            }

            xrTableCellNabywcaNazwa.Text = f.KontrahentNazwa ?? "";
            xrTableCellNabywcaAdres.Text = f.KontrahentAdres.ToDisplayFormatted();
            xrTableCellNabywcaNIPLabel.Text = f.KontrahentNipTyp == "R" ? "REGON:" : (f.KontrahentNipTyp == "P" ? "PESEL:" : (f.KontrahentNipTyp == "I" ? "Ident. podat.:" : "NIP:"));

            // An empty identifier hides only the label; the value cell is left without text.
            if (string.IsNullOrEmpty(f.KontrahentNip)) this.xrTableCellNabywcaNIPLabel.Visible = false;
            else xrTableCellNabywcaNIP.Text = f.KontrahentNip ?? "";

            // The buyer heading is hidden only when both the name and the identifier are missing.
            if (string.IsNullOrEmpty(f.KontrahentNazwa) && string.IsNullOrEmpty(f.KontrahentNip)) this.xrTableCellNabywcaLabel.Visible = false;

            xrTableCellSprzedawcaNazwa.Text = f.MojaFirmaNazwa ?? "";
            xrTableCellSprzedawcaAdres.Text = f.MojaFirmaAdres ?? "";

            if (string.IsNullOrEmpty(f.MojaFirmaNip)) this.xrTableCellSprzedawcaNIPLabel.Visible = false;
            else xrTableCellSprzedawcaNIP.Text = f.MojaFirmaNip ?? "";

            if (string.IsNullOrEmpty(f.MojaFirmaRachunekBankowy)) this.xrTableCellSprzedawcaNrRachLabel.Visible = false;
            else xrTableCellSprzedawcaNrRach.Text = f.MojaFirmaRachunekBankowy ?? "";

            // Missing dates print as empty text; present ones use the yyyy-MM-dd pattern.
            xrTableCellDataOperacjiGospodarczej.Text = f.DataOperacjiGospodarczej != null ? f.DataOperacjiGospodarczej.Value.ToString("yyyy-MM-dd") : "";
            xrTableCellDataDokumentu.Text = f.DataWystawieniaDokumentu != null ? f.DataWystawieniaDokumentu.Value.ToString("yyyy-MM-dd") : "";

            // Replaces the designer's PLN caption with the document currency, so a symbol of EUR
            // gives DO ZAPŁATY (EUR).
            xrTableCellDoZaplatyLabel.Text = "DO ZAPŁATY (" + f.WalutaSymbol + ")";
            xrTableCellFormaPlatnosci.Text = f.FormaPlatnosci;
            xrTableCellTerminPlatnosci.Text = f.TerminPlatnosci != null ? f.TerminPlatnosci.Value.ToString("yyyy-MM-dd") : "";
            // Always prints two decimals, so 12.5 prints as 12.50, using the current culture's
            // decimal separator.
            xrTableCellZaplaconoKwota.Text = f.ZaplaconoKwota.ToString("0.00");

            xrTableCellAdnotacjeP.Text = f.GetAdnotacjeKolumna1();
            xrTableCellAdnotacjeL.Text = f.GetAdnotacjeKolumna2();
            xrTableCellAdnotacjePrawne.Text = f.AdnotacjePrawne ?? "";

            if (string.IsNullOrEmpty(f.Uwagi)) this.xrTableCellUwagiLabel.Visible = false;
            else xrTableCellUwagi.Text = f.Uwagi;

            xrTableCellOtrzymal.Text = f.Odebral;
            xrTableCellWystawil.Text = f.Wystawil;

            // The designer keeps this label hidden. It is shown, with its target set to the link,
            // only when a link is supplied.
            if (!string.IsNullOrEmpty(f.PSPLink))
            {
                xrLabelPSPLink.Visible = true;
                xrLabelPSPLink.NavigateUrl = f.PSPLink;
            }
        }
    }
}
