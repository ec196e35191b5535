/*
 * Fills a DevExpress invoice layout from a ReportFakturaVAT object. LoadData binds the line items
 * to the main report and the VAT summary and attributes to two subreports. It then decides which
 * optional parts are visible, removes one price column, and copies header, party, date, payment
 * and verification-code values into the cells. When a DokumentyHandloweWydrukiObrazySettings
 * object is passed, visibility needs both its flags and the data; otherwise visibility depends on
 * the data alone. LoadData changes the layout itself, so calling it twice on one instance would
 * append the date to the duplicate label a second time.
 */
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM.Models.Reports;
using System;

namespace dorvaRel.Reports
{
    public partial class XtraReportFakturaFVS : IReport.MyXtraReportBase, IReport.IReport
    {
        public XtraReportFakturaFVS()
        {
            InitializeComponent();
        }

        public Guid ReportId => new Guid("{2CC13E14-3213-4E32-B57F-18B95546FFAA}");

        public string ReportGroupName
        {
            get { return "Moja firma"; }
        }

        public string ReportName
        {
            get { return "Faktura VAT - sprzedaż"; }
        }

        public string ReportLayoutFile
        {
            get { return ""; }
        }

        public IReport.IMyXtraReport Report => this;
        public string DocumentName { get; set; }

        /// <summary>
        /// Passes a null configuration, so every optional part's visibility follows the data alone.
        /// </summary>
        public override void LoadData(Object o)
        {
            LoadData(o, null);
        }

        public override void LoadData(object o, object configuration = null)
        {
            // A non-ReportFakturaVAT argument throws InvalidCastException here; a null argument
            // fails on the next member access.
            var fp = (ReportFakturaVAT)o;

            // Any other configuration type becomes null through "as" and selects the data-only
            // branch below.
            var conf = configuration as DokumentyHandloweWydrukiObrazySettings;

            // The detail band repeats once per item, and the "DO ZAPŁATY" cell sums WartoscBrutto
            // over these items for the whole report.
            DataSource = fp.Pozycje;

            //raport w raporcie
            xrSubreportStawkiVAT.ReportSource.DataSource = fp.VATSummary;

            //raport w raporcie atrybutów
            xrSubreportAtrybuty.ReportSource.DataSource = fp.AtrybutyNaWydruku;

            // Each part needs both its flag and its data. For example, PokazNumerKSeF true with an
            // empty NumerKSeF still hides the number. The signatures band and the KSeF QR band
            // depend on their flags alone.
            if (conf != null)
            {
                xrLabelNumerKSeF.Visible = conf.PokazNumerKSeF && !String.IsNullOrEmpty(fp.NumerKSeF);
                SubBandUwagi.Visible = conf.PokazSekcjeUwagi && !String.IsNullOrEmpty(fp.Uwagi);
                SubBandAtrybuty.Visible = conf.PokazSekcjeAtrybuty && fp.AtrybutyNaWydruku.Count > 0;
                SubBandPodpisy.Visible = conf.PokazSekcjePodpisy;
                xrLabelPSPLink.Visible = conf.PokazLinkPlatniczy && !String.IsNullOrEmpty(fp.PSPLink);
                xrBarCodeLinkPlatniczny.Visible = conf.PokazLinkPlatniczyKodQR && !String.IsNullOrEmpty(fp.PSPLink);
                SubBandKSeFCodeQR.Visible = conf.PokazKodQRKSeF;
                // Each code's caption and info label follow the code's own visibility, so a hidden
                // band also hides all six of its controls.
                xrBarCodeKSeFQRCode1.Visible = SubBandKSeFCodeQR.Visible && !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD1KSeF);
                xrLabelKSeFQRCode1.Visible = xrBarCodeKSeFQRCode1.Visible;
                xrLabelKSeFQRCode1Info.Visible = xrBarCodeKSeFQRCode1.Visible;
                xrBarCodeKSeFQRCode2.Visible = SubBandKSeFCodeQR.Visible && !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD2KSeF);
                xrLabelKSeFQRCode2.Visible = xrBarCodeKSeFQRCode2.Visible;
                xrLabelKSeFQRCode2Info.Visible = xrBarCodeKSeFQRCode2.Visible;
            }
            else
            {
                // Without settings, the signatures band keeps its layout default. The QR band
                // appears if either link exists. For example, with only the KOD2 link, the band
                // shows code 2 and hides code 1 with its labels.
                xrLabelNumerKSeF.Visible = !String.IsNullOrEmpty(fp.NumerKSeF);
                SubBandUwagi.Visible = !String.IsNullOrEmpty(fp.Uwagi);
                SubBandAtrybuty.Visible = fp.AtrybutyNaWydruku.Count > 0;
                xrLabelPSPLink.Visible = !String.IsNullOrEmpty(fp.PSPLink);
                xrBarCodeLinkPlatniczny.Visible = !String.IsNullOrEmpty(fp.PSPLink);
                SubBandKSeFCodeQR.Visible = !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD1KSeF) ||
                                            !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD2KSeF);
                xrBarCodeKSeFQRCode1.Visible = SubBandKSeFCodeQR.Visible && !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD1KSeF);
                xrLabelKSeFQRCode1.Visible = xrBarCodeKSeFQRCode1.Visible;
                xrLabelKSeFQRCode1Info.Visible = xrBarCodeKSeFQRCode1.Visible;
                xrBarCodeKSeFQRCode2.Visible = SubBandKSeFCodeQR.Visible && !String.IsNullOrEmpty(fp.LinkWeryfikacyjnyKOD2KSeF);
                xrLabelKSeFQRCode2.Visible = xrBarCodeKSeFQRCode2.Visible;
                xrLabelKSeFQRCode2Info.Visible = xrBarCodeKSeFQRCode2.Visible;
            }

            xrLabelTytulFaktury.Text = fp.GetTytulDokumentu();
            xrLabelNumerWewnetrzny.Text = fp.NumerWewnetrzny;
            // The text is set even when the label stays hidden.
            xrLabelNumerKSeF.Text = "Numer KSeF: " + fp.NumerKSeF;

            if (fp.Duplikat)
            {
                xrLabelDuplikat.Visible = true;
                // The appended date is today's date in yyyy-MM-dd, not a date taken from the
                // document.
                xrLabelDuplikat.Text = xrLabelDuplikat.Text + " z dnia " + DateTime.Today.ToString("yyyy-MM-dd");
            }

            // A null LiczOdCenBrutto takes the else branch, so the gross price column is removed.
            // The same column is deleted from the header and the item table so their cells stay
            // aligned.
            if (fp.LiczOdCenBrutto == true)
            {
                //usuń kolumnę "Cena netto" z true
                xrTablePozycjeHeader.BeginInit();
                xrTablePozycjeHeader.DeleteColumn(xrTableCellCenaNettoHeader);
                xrTablePozycjeHeader.EndInit();

                xrTablePozycje.BeginInit();
                xrTablePozycje.DeleteColumn(xrTableCellCenaNetto);
                xrTablePozycje.EndInit();
            }
            else
            {
                //usuń kolumnę "Cena brutto" z false
                xrTablePozycjeHeader.BeginInit();
                xrTablePozycjeHeader.DeleteColumn(xrTableCellCenaBruttoHeader);
                xrTablePozycjeHeader.EndInit();

                xrTablePozycje.BeginInit();
                xrTablePozycje.DeleteColumn(xrTableCellCenaBrutto);
                xrTablePozycje.EndInit();
            }

            xrTableCellNabywcaNazwa.Text = fp.KontrahentNazwa ?? "";
            xrTableCellNabywcaAdres.Text = fp.KontrahentAdres.ToDisplayFormatted();

            //NIP/REGON/PESEL
            xrTableCellNabywcaNIPLabel.Text = fp.KontrahentNipTyp == "R"
                ? "REGON:"
                : fp.KontrahentNipTyp == "P"
                    ? "PESEL:"
                    : fp.KontrahentNipTyp == "I"
                        ? "Ident. podat.:"
                        : "NIP:";

            // The label text comes from KontrahentNipTyp: "R" gives REGON, "P" gives PESEL, "I"
            // gives a tax identifier, and any other value, null included, gives NIP. With no
            // number, the label is hidden and the value cell keeps no text.
            if (string.IsNullOrEmpty(fp.KontrahentNip))
            {
                xrTableCellNabywcaNIPLabel.Visible = false;
            }
            else
            {
                xrTableCellNabywcaNIP.Text = fp.KontrahentNip ?? "";
            }


            // The buyer heading disappears only when both the name and the identifier are empty.
            if (string.IsNullOrEmpty(fp.KontrahentNazwa) && string.IsNullOrEmpty(fp.KontrahentNip))
            {
                xrTableCellNabywcaLabel.Visible = false;
            }

            xrTableCellSprzedawcaNazwa.Text = fp.MojaFirmaNazwa ?? "";
            xrTableCellSprzedawcaAdres.Text = fp.MojaFirmaAdres ?? "";

            if (string.IsNullOrEmpty(fp.MojaFirmaNip))
            {
                xrTableCellSprzedawcaNIPLabel.Visible = false;
            }
            else
            {
                xrTableCellSprzedawcaNIP.Text = fp.MojaFirmaNip ?? "";
            }

            // The bank account row follows the same rule as the seller's NIP: the label is hidden
            // when there is no value.
            if (string.IsNullOrEmpty(fp.MojaFirmaRachunekBankowy))
            {
                xrTableCellSprzedawcaNrRachLabel.Visible = false;
            }
            else
            {
                xrTableCellSprzedawcaNrRach.Text = fp.MojaFirmaRachunekBankowy ?? "";
            }


            // Missing dates print as empty cells, and present dates print as yyyy-MM-dd.
            xrTableCellDataOperacjiGospodarczej.Text = fp.DataOperacjiGospodarczej == null
                ? ""
                : fp.DataOperacjiGospodarczej.Value.ToString("yyyy-MM-dd");

            xrTableCellDataDokumentu.Text = fp.DataWystawieniaDokumentu == null
                ? ""
                : fp.DataWystawieniaDokumentu.Value.ToString("yyyy-MM-dd");

            xrTableCellMiejsceWystawienia.Text = fp.MiejsceWystawieniaDokumentu ?? "";

            // This replaces the currency fixed in the layout. A null symbol yields "DO ZAPŁATY
            // ()".
            xrTableCellDoZaplatyLabel.Text = "DO ZAPŁATY (" + fp.WalutaSymbol + ")";
            xrTableCellFormaPlatnosci.Text = fp.FormaPlatnosci;

            xrTableCellTerminPlatnosci.Text = fp.TerminPlatnosci == null
                ? ""
                : fp.TerminPlatnosci.Value.ToString("yyyy-MM-dd");

            // The amount uses two decimals with the current culture's separator, so 12.5 prints as
            // 12.50 or 12,50.
            xrTableCellZaplaconoKwota.Text = fp.ZaplaconoKwota.ToString("0.00");

            // Column 1 goes to the cell placed at the left edge of the footer and column 2 to the
            // one near the right.
            xrTableCellAdnotacjeP.Text = fp.GetAdnotacjeKolumna1();
            xrTableCellAdnotacjeL.Text = fp.GetAdnotacjeKolumna2();

            xrTableCellAdnotacjePrawne.Text = fp.AdnotacjePrawne ?? "";

            xrTableCellUwagi.Text = fp.Uwagi ?? "";

            xrTableCellOtrzymal.Text = fp.Odebral;

            xrTableCellWystawil.Text = fp.Wystawil;

            // One payment link drives both the clickable label and the QR code; their visibility
            // was decided above.
            xrLabelPSPLink.NavigateUrl = fp.PSPLink;
            xrBarCodeLinkPlatniczny.Text = fp.PSPLink;
            xrBarCodeLinkPlatniczny.NavigateUrl = fp.PSPLink;

            // Without a KSeF number, the caption under code 1 reads OFFLINE, indented by three
            // spaces.
            xrLabelKSeFQRCode1.Text = !string.IsNullOrEmpty(fp.NumerKSeF) ? fp.NumerKSeF : "   OFFLINE";
            xrBarCodeKSeFQRCode1.Text = fp.LinkWeryfikacyjnyKOD1KSeF;
            xrBarCodeKSeFQRCode1.NavigateUrl = fp.LinkWeryfikacyjnyKOD1KSeF;
            // These texts overwrite the info texts set in the layout.
            xrLabelKSeFQRCode1Info.Text = "Kliknij lub zeskanuj, aby sprawdzić czy twoja faktura znajduje się w KSeF";
            xrLabelKSeFQRCode1Info.NavigateUrl = fp.LinkWeryfikacyjnyKOD1KSeF;

            xrLabelKSeFQRCode2.Text = "CERTYFIKAT";
            xrBarCodeKSeFQRCode2.Text = fp.LinkWeryfikacyjnyKOD2KSeF;
            xrBarCodeKSeFQRCode2.NavigateUrl = fp.LinkWeryfikacyjnyKOD2KSeF;
            xrLabelKSeFQRCode2Info.Text = "Kliknij lub zeskanuj, aby sprawdzić ceryfikat wystawcy faktury";
            xrLabelKSeFQRCode2Info.NavigateUrl = fp.LinkWeryfikacyjnyKOD2KSeF;
        }
    }
}
