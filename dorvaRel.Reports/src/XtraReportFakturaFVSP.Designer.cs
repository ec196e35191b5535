namespace dorvaRel.Reports
{
    partial class XtraReportFakturaFVSP
    {
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTablePozycje = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellNazwa = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellCenaNetto = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellCenaBrutto = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.bindingSourceDetails = new System.Windows.Forms.BindingSource(this.components);
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLabelTytulFaktury = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabelWTym = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreportStawkiVAT = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellDoZaplatyLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTablePozycjeHeader = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellNazwaHeader = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellCenaNettoHeader = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellCenaBruttoHeader = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellNabywcaLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellNabywcaNazwa = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellNabywcaAdres2Label = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellNabywcaAdres = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellNabywcaNIPLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellNabywcaNIP = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellSprzedawcaLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellSprzedawcaNazwa = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellMojaFirmaAdres2Label = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellSprzedawcaAdres = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow15 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellSprzedawcaNIPLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellSprzedawcaNIP = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow22 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellSprzedawcaNrRachLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellSprzedawcaNrRach = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellDataDokumentu = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellDataOperacjiGospodarczejLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellDataOperacjiGospodarczej = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabelNumerWewnetrzny = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellUwagiLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellUwagi = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrSubreportAtrybuty = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellWystawil = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellWystawilLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellOtrzymal = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellOtrzymalLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrTable13 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow23 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellAdnotacjeL = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabelPSPLink = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable12 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow21 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellAdnotacjeP = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable11 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow20 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellAdnotacjePrawne = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow18 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellZaplaconoKwotaLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellFormaPlatnosci = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellFormPlatnosciLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellTerminPlatnosci = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow19 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellTerminPlatnosciLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellZaplaconoKwota = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePozycjeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTablePozycje});
            this.Detail.HeightF = 25F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTablePozycje
            // 
            this.xrTablePozycje.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTablePozycje.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTablePozycje.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTablePozycje.Name = "xrTablePozycje";
            this.xrTablePozycje.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTablePozycje.SizeF = new System.Drawing.SizeF(627F, 25F);
            this.xrTablePozycje.StylePriority.UseBorders = false;
            this.xrTablePozycje.StylePriority.UseFont = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellNazwa,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCellCenaNetto,
            this.xrTableCellCenaBrutto,
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell8,
            this.xrTableCell9});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCellNazwa
            // 
            this.xrTableCellNazwa.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Nazwa]")});
            this.xrTableCellNazwa.Multiline = true;
            this.xrTableCellNazwa.Name = "xrTableCellNazwa";
            this.xrTableCellNazwa.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCellNazwa.StylePriority.UsePadding = false;
            this.xrTableCellNazwa.StylePriority.UseTextAlignment = false;
            this.xrTableCellNazwa.Text = "xrTableCellNazwa";
            this.xrTableCellNazwa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellNazwa.Weight = 0.9855767136071227D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Ilosc]")});
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "xrTableCell2";
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell2.Weight = 0.26923094168220385D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[JednostkaMiary]")});
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = "xrTableCell3";
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell3.Weight = 0.13942313922227895D;
            // 
            // xrTableCellCenaNetto
            // 
            this.xrTableCellCenaNetto.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CenaNetto]")});
            this.xrTableCellCenaNetto.Name = "xrTableCellCenaNetto";
            this.xrTableCellCenaNetto.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCellCenaNetto.StylePriority.UsePadding = false;
            this.xrTableCellCenaNetto.StylePriority.UseTextAlignment = false;
            this.xrTableCellCenaNetto.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCellCenaNetto.TextFormatString = "{0:0.00}";
            this.xrTableCellCenaNetto.Weight = 0.2884615836058912D;
            // 
            // xrTableCellCenaBrutto
            // 
            this.xrTableCellCenaBrutto.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CenaBrutto]")});
            this.xrTableCellCenaBrutto.Name = "xrTableCellCenaBrutto";
            this.xrTableCellCenaBrutto.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCellCenaBrutto.StylePriority.UsePadding = false;
            this.xrTableCellCenaBrutto.StylePriority.UseTextAlignment = false;
            this.xrTableCellCenaBrutto.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCellCenaBrutto.TextFormatString = "{0:0.00}";
            this.xrTableCellCenaBrutto.Weight = 0.2884615836058912D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,[WartoscBrutto],[WartoscNetto])")});
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell6.StylePriority.UsePadding = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell6.TextFormatString = "{0:0.00}";
            this.xrTableCell6.Weight = 0.40144213952959956D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'Marża',[StawkaVatNazwa])")});
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell7.TextFormatString = "{0:0}";
            this.xrTableCell7.Weight = 0.2812497740524841D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([CenaNabycia]>0,'',[WartoscVat])")});
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell8.TextFormatString = "{0:0.00}";
            this.xrTableCell8.Weight = 0.2860580742289396D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[WartoscBrutto]")});
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell9.StylePriority.UsePadding = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell9.TextFormatString = "{0:0.00}";
            this.xrTableCell9.Weight = 0.3485576340714801D;
            // 
            // bindingSourceDetails
            // 
            this.bindingSourceDetails.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.DokumentPozycja);
            // 
            // TopMargin
            // 
            this.TopMargin.ForeColor = System.Drawing.Color.Black;
            this.TopMargin.HeightF = 49F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.StylePriority.UseForeColor = false;
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelTytulFaktury
            // 
            this.xrLabelTytulFaktury.AutoWidth = true;
            this.xrLabelTytulFaktury.CanShrink = true;
            this.xrLabelTytulFaktury.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabelTytulFaktury.ForeColor = System.Drawing.Color.SteelBlue;
            this.xrLabelTytulFaktury.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabelTytulFaktury.Name = "xrLabelTytulFaktury";
            this.xrLabelTytulFaktury.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTytulFaktury.SizeF = new System.Drawing.SizeF(302.0833F, 35.5F);
            this.xrLabelTytulFaktury.StylePriority.UseFont = false;
            this.xrLabelTytulFaktury.StylePriority.UseForeColor = false;
            this.xrLabelTytulFaktury.Text = "xrLabelTytulFaktury";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelWTym,
            this.xrSubreportStawkiVAT});
            this.GroupFooter1.HeightF = 51.08336F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrLabelWTym
            // 
            this.xrLabelWTym.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabelWTym.LocationFloat = new DevExpress.Utils.PointFloat(262.2548F, 0F);
            this.xrLabelWTym.Name = "xrLabelWTym";
            this.xrLabelWTym.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelWTym.SizeF = new System.Drawing.SizeF(89.42792F, 23F);
            this.xrLabelWTym.StylePriority.UseFont = false;
            this.xrLabelWTym.StylePriority.UseTextAlignment = false;
            this.xrLabelWTym.Text = "w tym";
            this.xrLabelWTym.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrSubreportStawkiVAT
            // 
            this.xrSubreportStawkiVAT.LocationFloat = new DevExpress.Utils.PointFloat(2.083524F, 28.08336F);
            this.xrSubreportStawkiVAT.Name = "xrSubreportStawkiVAT";
            this.xrSubreportStawkiVAT.ReportSource = new XtraReportSubReportStawkiVAT();
            this.xrSubreportStawkiVAT.SizeF = new System.Drawing.SizeF(624.9165F, 23F);
            // 
            // xrTable3
            // 
            this.xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(6.357829E-05F, 84.99998F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.SizeF = new System.Drawing.SizeF(300.0001F, 25F);
            this.xrTable3.StylePriority.UseBorders = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellDoZaplatyLabel,
            this.xrTableCell21});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCellDoZaplatyLabel
            // 
            this.xrTableCellDoZaplatyLabel.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCellDoZaplatyLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellDoZaplatyLabel.Name = "xrTableCellDoZaplatyLabel";
            this.xrTableCellDoZaplatyLabel.StylePriority.UseBorders = false;
            this.xrTableCellDoZaplatyLabel.StylePriority.UseFont = false;
            this.xrTableCellDoZaplatyLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellDoZaplatyLabel.Text = "DO ZAPŁATY (PLN)";
            this.xrTableCellDoZaplatyLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCellDoZaplatyLabel.Weight = 6.124130459561712D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell21.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([WartoscBrutto])")});
            this.xrTableCell21.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.xrTableCell21.StylePriority.UseBorders = false;
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UsePadding = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            this.xrTableCell21.Summary = xrSummary1;
            this.xrTableCell21.Text = "xrTableCell21";
            this.xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell21.TextFormatString = "{0:0.00}";
            this.xrTableCell21.Weight = 5.793127465235694D;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTablePozycjeHeader});
            this.GroupHeader1.HeightF = 39.58333F;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrTablePozycjeHeader
            // 
            this.xrTablePozycjeHeader.BackColor = System.Drawing.Color.WhiteSmoke;
            this.xrTablePozycjeHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTablePozycjeHeader.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTablePozycjeHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTablePozycjeHeader.Name = "xrTablePozycjeHeader";
            this.xrTablePozycjeHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTablePozycjeHeader.SizeF = new System.Drawing.SizeF(627F, 39.58333F);
            this.xrTablePozycjeHeader.StylePriority.UseBackColor = false;
            this.xrTablePozycjeHeader.StylePriority.UseBorders = false;
            this.xrTablePozycjeHeader.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellNazwaHeader,
            this.xrTableCell12,
            this.xrTableCell13,
            this.xrTableCellCenaNettoHeader,
            this.xrTableCellCenaBruttoHeader,
            this.xrTableCell15,
            this.xrTableCell16,
            this.xrTableCell17,
            this.xrTableCell18});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCellNazwaHeader
            // 
            this.xrTableCellNazwaHeader.Multiline = true;
            this.xrTableCellNazwaHeader.Name = "xrTableCellNazwaHeader";
            this.xrTableCellNazwaHeader.StylePriority.UseTextAlignment = false;
            this.xrTableCellNazwaHeader.Text = "Nazwa towaru / usługi";
            this.xrTableCellNazwaHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCellNazwaHeader.Weight = 0.9855768544575096D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.Text = "Ilość";
            this.xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell12.Weight = 0.2692307832255187D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.Text = "JM";
            this.xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell13.Weight = 0.13942315682857734D;
            // 
            // xrTableCellCenaNettoHeader
            // 
            this.xrTableCellCenaNettoHeader.Name = "xrTableCellCenaNettoHeader";
            this.xrTableCellCenaNettoHeader.StylePriority.UseTextAlignment = false;
            this.xrTableCellCenaNettoHeader.Text = "Cena netto";
            this.xrTableCellCenaNettoHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCellCenaNettoHeader.Weight = 0.2884615836058912D;
            // 
            // xrTableCellCenaBruttoHeader
            // 
            this.xrTableCellCenaBruttoHeader.Name = "xrTableCellCenaBruttoHeader";
            this.xrTableCellCenaBruttoHeader.StylePriority.UseTextAlignment = false;
            this.xrTableCellCenaBruttoHeader.Text = "Cena brutto";
            this.xrTableCellCenaBruttoHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCellCenaBruttoHeader.Weight = 0.2884615836058912D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.Text = "Wartość netto";
            this.xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell15.Weight = 0.40144213952959956D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.Text = "Stawka VAT %";
            this.xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell16.Weight = 0.2812500557532582D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = "Wartość VAT";
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell17.Weight = 0.2860577925281655D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StylePriority.UseTextAlignment = false;
            this.xrTableCell18.Text = "Wartość brutto";
            this.xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell18.Weight = 0.3485576340714801D;
            // 
            // xrTable9
            // 
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(337.4999F, 59.62505F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13,
            this.xrTableRow14,
            this.xrTableRow16});
            this.xrTable9.SizeF = new System.Drawing.SizeF(289.4999F, 100F);
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellNabywcaLabel,
            this.xrTableCellNabywcaNazwa});
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.Weight = 1D;
            // 
            // xrTableCellNabywcaLabel
            // 
            this.xrTableCellNabywcaLabel.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCellNabywcaLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Underline);
            this.xrTableCellNabywcaLabel.Name = "xrTableCellNabywcaLabel";
            this.xrTableCellNabywcaLabel.StylePriority.UseBackColor = false;
            this.xrTableCellNabywcaLabel.StylePriority.UseFont = false;
            this.xrTableCellNabywcaLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaLabel.Text = "Nabywca:";
            this.xrTableCellNabywcaLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellNabywcaLabel.Weight = 0.6524714972376827D;
            // 
            // xrTableCellNabywcaNazwa
            // 
            this.xrTableCellNabywcaNazwa.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellNabywcaNazwa.Name = "xrTableCellNabywcaNazwa";
            this.xrTableCellNabywcaNazwa.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellNabywcaNazwa.StylePriority.UseFont = false;
            this.xrTableCellNabywcaNazwa.StylePriority.UsePadding = false;
            this.xrTableCellNabywcaNazwa.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaNazwa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellNabywcaNazwa.Weight = 2.3475285027623167D;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellNabywcaAdres2Label,
            this.xrTableCellNabywcaAdres});
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.Weight = 1.999999389648321D;
            // 
            // xrTableCellNabywcaAdres2Label
            // 
            this.xrTableCellNabywcaAdres2Label.Name = "xrTableCellNabywcaAdres2Label";
            this.xrTableCellNabywcaAdres2Label.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaAdres2Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellNabywcaAdres2Label.Weight = 0.6524714972376827D;
            // 
            // xrTableCellNabywcaAdres
            // 
            this.xrTableCellNabywcaAdres.Multiline = true;
            this.xrTableCellNabywcaAdres.Name = "xrTableCellNabywcaAdres";
            this.xrTableCellNabywcaAdres.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellNabywcaAdres.StylePriority.UsePadding = false;
            this.xrTableCellNabywcaAdres.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaAdres.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellNabywcaAdres.Weight = 2.3475285027623167D;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellNabywcaNIPLabel,
            this.xrTableCellNabywcaNIP});
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.Weight = 1.0000012207032412D;
            // 
            // xrTableCellNabywcaNIPLabel
            // 
            this.xrTableCellNabywcaNIPLabel.Name = "xrTableCellNabywcaNIPLabel";
            this.xrTableCellNabywcaNIPLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaNIPLabel.Text = "NIP:";
            this.xrTableCellNabywcaNIPLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellNabywcaNIPLabel.Weight = 0.6524714972376827D;
            // 
            // xrTableCellNabywcaNIP
            // 
            this.xrTableCellNabywcaNIP.Multiline = true;
            this.xrTableCellNabywcaNIP.Name = "xrTableCellNabywcaNIP";
            this.xrTableCellNabywcaNIP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellNabywcaNIP.StylePriority.UsePadding = false;
            this.xrTableCellNabywcaNIP.StylePriority.UseTextAlignment = false;
            this.xrTableCellNabywcaNIP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellNabywcaNIP.Weight = 2.3475285027623167D;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 59.62505F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow5,
            this.xrTableRow6,
            this.xrTableRow15,
            this.xrTableRow22});
            this.xrTable4.SizeF = new System.Drawing.SizeF(317F, 125F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellSprzedawcaLabel,
            this.xrTableCellSprzedawcaNazwa});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCellSprzedawcaLabel
            // 
            this.xrTableCellSprzedawcaLabel.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCellSprzedawcaLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Underline);
            this.xrTableCellSprzedawcaLabel.Name = "xrTableCellSprzedawcaLabel";
            this.xrTableCellSprzedawcaLabel.StylePriority.UseBackColor = false;
            this.xrTableCellSprzedawcaLabel.StylePriority.UseFont = false;
            this.xrTableCellSprzedawcaLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaLabel.Text = "Sprzedawca:";
            this.xrTableCellSprzedawcaLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellSprzedawcaLabel.Weight = 0.806591588442232D;
            // 
            // xrTableCellSprzedawcaNazwa
            // 
            this.xrTableCellSprzedawcaNazwa.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellSprzedawcaNazwa.Name = "xrTableCellSprzedawcaNazwa";
            this.xrTableCellSprzedawcaNazwa.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellSprzedawcaNazwa.StylePriority.UseFont = false;
            this.xrTableCellSprzedawcaNazwa.StylePriority.UsePadding = false;
            this.xrTableCellSprzedawcaNazwa.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaNazwa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellSprzedawcaNazwa.Weight = 2.1934084115577677D;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellMojaFirmaAdres2Label,
            this.xrTableCellSprzedawcaAdres});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1.999999694824219D;
            // 
            // xrTableCellMojaFirmaAdres2Label
            // 
            this.xrTableCellMojaFirmaAdres2Label.Name = "xrTableCellMojaFirmaAdres2Label";
            this.xrTableCellMojaFirmaAdres2Label.StylePriority.UseTextAlignment = false;
            this.xrTableCellMojaFirmaAdres2Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellMojaFirmaAdres2Label.Weight = 0.806591588442232D;
            // 
            // xrTableCellSprzedawcaAdres
            // 
            this.xrTableCellSprzedawcaAdres.Multiline = true;
            this.xrTableCellSprzedawcaAdres.Name = "xrTableCellSprzedawcaAdres";
            this.xrTableCellSprzedawcaAdres.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellSprzedawcaAdres.StylePriority.UsePadding = false;
            this.xrTableCellSprzedawcaAdres.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaAdres.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellSprzedawcaAdres.Weight = 2.1934084115577677D;
            // 
            // xrTableRow15
            // 
            this.xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellSprzedawcaNIPLabel,
            this.xrTableCellSprzedawcaNIP});
            this.xrTableRow15.Name = "xrTableRow15";
            this.xrTableRow15.Weight = 1.000000305175781D;
            // 
            // xrTableCellSprzedawcaNIPLabel
            // 
            this.xrTableCellSprzedawcaNIPLabel.Name = "xrTableCellSprzedawcaNIPLabel";
            this.xrTableCellSprzedawcaNIPLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaNIPLabel.Text = "NIP:";
            this.xrTableCellSprzedawcaNIPLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellSprzedawcaNIPLabel.Weight = 0.806591588442232D;
            // 
            // xrTableCellSprzedawcaNIP
            // 
            this.xrTableCellSprzedawcaNIP.Multiline = true;
            this.xrTableCellSprzedawcaNIP.Name = "xrTableCellSprzedawcaNIP";
            this.xrTableCellSprzedawcaNIP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellSprzedawcaNIP.StylePriority.UsePadding = false;
            this.xrTableCellSprzedawcaNIP.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaNIP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellSprzedawcaNIP.Weight = 2.1934084115577677D;
            // 
            // xrTableRow22
            // 
            this.xrTableRow22.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellSprzedawcaNrRachLabel,
            this.xrTableCellSprzedawcaNrRach});
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.Weight = 1.000000305175781D;
            // 
            // xrTableCellSprzedawcaNrRachLabel
            // 
            this.xrTableCellSprzedawcaNrRachLabel.Name = "xrTableCellSprzedawcaNrRachLabel";
            this.xrTableCellSprzedawcaNrRachLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaNrRachLabel.Text = "Nr rach.:";
            this.xrTableCellSprzedawcaNrRachLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCellSprzedawcaNrRachLabel.Weight = 0.806591588442232D;
            // 
            // xrTableCellSprzedawcaNrRach
            // 
            this.xrTableCellSprzedawcaNrRach.Name = "xrTableCellSprzedawcaNrRach";
            this.xrTableCellSprzedawcaNrRach.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellSprzedawcaNrRach.StylePriority.UsePadding = false;
            this.xrTableCellSprzedawcaNrRach.StylePriority.UseTextAlignment = false;
            this.xrTableCellSprzedawcaNrRach.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellSprzedawcaNrRach.Weight = 2.1934084115577677D;
            // 
            // xrTable7
            // 
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 201.4167F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow9});
            this.xrTable7.SizeF = new System.Drawing.SizeF(300F, 50F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell22,
            this.xrTableCellDataDokumentu});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.Text = "Data wystawienia:";
            this.xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell22.Weight = 0.7430557250976563D;
            // 
            // xrTableCellDataDokumentu
            // 
            this.xrTableCellDataDokumentu.Name = "xrTableCellDataDokumentu";
            this.xrTableCellDataDokumentu.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellDataDokumentu.StylePriority.UsePadding = false;
            this.xrTableCellDataDokumentu.StylePriority.UseTextAlignment = false;
            this.xrTableCellDataDokumentu.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellDataDokumentu.Weight = 1.2569442749023436D;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellDataOperacjiGospodarczejLabel,
            this.xrTableCellDataOperacjiGospodarczej});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 1D;
            // 
            // xrTableCellDataOperacjiGospodarczejLabel
            // 
            this.xrTableCellDataOperacjiGospodarczejLabel.Name = "xrTableCellDataOperacjiGospodarczejLabel";
            this.xrTableCellDataOperacjiGospodarczejLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellDataOperacjiGospodarczejLabel.Text = "Data sprzedaży:";
            this.xrTableCellDataOperacjiGospodarczejLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellDataOperacjiGospodarczejLabel.Visible = false;
            this.xrTableCellDataOperacjiGospodarczejLabel.Weight = 0.7430557250976563D;
            // 
            // xrTableCellDataOperacjiGospodarczej
            // 
            this.xrTableCellDataOperacjiGospodarczej.Name = "xrTableCellDataOperacjiGospodarczej";
            this.xrTableCellDataOperacjiGospodarczej.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCellDataOperacjiGospodarczej.StylePriority.UsePadding = false;
            this.xrTableCellDataOperacjiGospodarczej.StylePriority.UseTextAlignment = false;
            this.xrTableCellDataOperacjiGospodarczej.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellDataOperacjiGospodarczej.Visible = false;
            this.xrTableCellDataOperacjiGospodarczej.Weight = 1.2569442749023436D;
            // 
            // xrLabelNumerWewnetrzny
            // 
            this.xrLabelNumerWewnetrzny.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabelNumerWewnetrzny.ForeColor = System.Drawing.Color.SteelBlue;
            this.xrLabelNumerWewnetrzny.LocationFloat = new DevExpress.Utils.PointFloat(327F, 10.00001F);
            this.xrLabelNumerWewnetrzny.Name = "xrLabelNumerWewnetrzny";
            this.xrLabelNumerWewnetrzny.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelNumerWewnetrzny.SizeF = new System.Drawing.SizeF(239.9999F, 23F);
            this.xrLabelNumerWewnetrzny.StylePriority.UseFont = false;
            this.xrLabelNumerWewnetrzny.StylePriority.UseForeColor = false;
            this.xrLabelNumerWewnetrzny.Text = "xrLabelNumerWewnetrzny";
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 0F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow7});
            this.xrTable5.SizeF = new System.Drawing.SizeF(624.9165F, 25F);
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellUwagiLabel,
            this.xrTableCellUwagi});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCellUwagiLabel
            // 
            this.xrTableCellUwagiLabel.Name = "xrTableCellUwagiLabel";
            this.xrTableCellUwagiLabel.Text = "Uwagi:";
            this.xrTableCellUwagiLabel.Weight = 0.4895831298828125D;
            // 
            // xrTableCellUwagi
            // 
            this.xrTableCellUwagi.Multiline = true;
            this.xrTableCellUwagi.Name = "xrTableCellUwagi";
            this.xrTableCellUwagi.Weight = 5.98958251953125D;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreportAtrybuty,
            this.xrTable8,
            this.xrTable6,
            this.xrTable5});
            this.ReportFooter.HeightF = 170F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // xrSubreportAtrybuty
            // 
            this.xrSubreportAtrybuty.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 48.95833F);
            this.xrSubreportAtrybuty.Name = "xrSubreportAtrybuty";
            this.xrSubreportAtrybuty.ReportSource = new XtraReportSubReportAtrybuty();
            this.xrSubreportAtrybuty.SizeF = new System.Drawing.SizeF(624.9166F, 23F);
            // 
            // xrTable8
            // 
            this.xrTable8.BorderColor = System.Drawing.Color.Gainsboro;
            this.xrTable8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(337.4999F, 112.5F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow11,
            this.xrTableRow12});
            this.xrTable8.SizeF = new System.Drawing.SizeF(279.5F, 50F);
            this.xrTable8.StylePriority.UseBorderColor = false;
            this.xrTable8.StylePriority.UseBorders = false;
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellWystawil});
            this.xrTableRow11.Name = "xrTableRow11";
            this.xrTableRow11.Weight = 1.4140344438209427D;
            // 
            // xrTableCellWystawil
            // 
            this.xrTableCellWystawil.Name = "xrTableCellWystawil";
            this.xrTableCellWystawil.StylePriority.UseTextAlignment = false;
            this.xrTableCellWystawil.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            this.xrTableCellWystawil.Weight = 3D;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellWystawilLabel});
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.Weight = 0.5859655561790573D;
            // 
            // xrTableCellWystawilLabel
            // 
            this.xrTableCellWystawilLabel.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellWystawilLabel.Name = "xrTableCellWystawilLabel";
            this.xrTableCellWystawilLabel.StylePriority.UseFont = false;
            this.xrTableCellWystawilLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellWystawilLabel.Text = "imię, nazwisko i podpis osoby upoważnonej do wystawienia dokumentu";
            this.xrTableCellWystawilLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            this.xrTableCellWystawilLabel.Weight = 3D;
            // 
            // xrTable6
            // 
            this.xrTable6.BorderColor = System.Drawing.Color.Gainsboro;
            this.xrTable6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 112.5F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow10,
            this.xrTableRow8});
            this.xrTable6.SizeF = new System.Drawing.SizeF(260.1714F, 50F);
            this.xrTable6.StylePriority.UseBorderColor = false;
            this.xrTable6.StylePriority.UseBorders = false;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellOtrzymal});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 1.4140344438209427D;
            // 
            // xrTableCellOtrzymal
            // 
            this.xrTableCellOtrzymal.Name = "xrTableCellOtrzymal";
            this.xrTableCellOtrzymal.StylePriority.UseTextAlignment = false;
            this.xrTableCellOtrzymal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            this.xrTableCellOtrzymal.Weight = 3D;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellOtrzymalLabel});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 0.5859655561790573D;
            // 
            // xrTableCellOtrzymalLabel
            // 
            this.xrTableCellOtrzymalLabel.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellOtrzymalLabel.Name = "xrTableCellOtrzymalLabel";
            this.xrTableCellOtrzymalLabel.StylePriority.UseFont = false;
            this.xrTableCellOtrzymalLabel.StylePriority.UseTextAlignment = false;
            this.xrTableCellOtrzymalLabel.Text = "imię, nazwisko i podpis osoby upoważnonej do odbioru dokumentu";
            this.xrTableCellOtrzymalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            this.xrTableCellOtrzymalLabel.Weight = 3D;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable13,
            this.xrLabelPSPLink,
            this.xrTable12,
            this.xrTable11,
            this.xrTable10,
            this.xrTable3});
            this.GroupFooter2.HeightF = 214.4583F;
            this.GroupFooter2.Level = 1;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // xrTable13
            // 
            this.xrTable13.LocationFloat = new DevExpress.Utils.PointFloat(400.4633F, 10.00004F);
            this.xrTable13.Name = "xrTable13";
            this.xrTable13.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow23});
            this.xrTable13.SizeF = new System.Drawing.SizeF(226.5365F, 25F);
            // 
            // xrTableRow23
            // 
            this.xrTableRow23.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellAdnotacjeL});
            this.xrTableRow23.Name = "xrTableRow23";
            this.xrTableRow23.Weight = 1D;
            // 
            // xrTableCellAdnotacjeL
            // 
            this.xrTableCellAdnotacjeL.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellAdnotacjeL.Multiline = true;
            this.xrTableCellAdnotacjeL.Name = "xrTableCellAdnotacjeL";
            this.xrTableCellAdnotacjeL.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellAdnotacjeL.StylePriority.UseFont = false;
            this.xrTableCellAdnotacjeL.Weight = 1D;
            // 
            // xrLabelPSPLink
            // 
            this.xrLabelPSPLink.BackColor = System.Drawing.Color.Silver;
            this.xrLabelPSPLink.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrLabelPSPLink.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabelPSPLink.ForeColor = System.Drawing.Color.Black;
            this.xrLabelPSPLink.LocationFloat = new DevExpress.Utils.PointFloat(472.8335F, 86.99998F);
            this.xrLabelPSPLink.Name = "xrLabelPSPLink";
            this.xrLabelPSPLink.NavigateUrl = "https://www.invoicing-app.example";
            this.xrLabelPSPLink.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelPSPLink.SizeF = new System.Drawing.SizeF(154.1663F, 23F);
            this.xrLabelPSPLink.StylePriority.UseBackColor = false;
            this.xrLabelPSPLink.StylePriority.UseBorders = false;
            this.xrLabelPSPLink.StylePriority.UseFont = false;
            this.xrLabelPSPLink.StylePriority.UseForeColor = false;
            this.xrLabelPSPLink.StylePriority.UseTextAlignment = false;
            this.xrLabelPSPLink.Text = "Zapłać online";
            this.xrLabelPSPLink.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLabelPSPLink.Visible = false;
            this.xrLabelPSPLink.WordWrap = false;
            // 
            // xrTable12
            // 
            this.xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 10.00004F);
            this.xrTable12.Name = "xrTable12";
            this.xrTable12.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow21});
            this.xrTable12.SizeF = new System.Drawing.SizeF(249.9167F, 25F);
            // 
            // xrTableRow21
            // 
            this.xrTableRow21.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellAdnotacjeP});
            this.xrTableRow21.Name = "xrTableRow21";
            this.xrTableRow21.Weight = 1D;
            // 
            // xrTableCellAdnotacjeP
            // 
            this.xrTableCellAdnotacjeP.BorderWidth = 0F;
            this.xrTableCellAdnotacjeP.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrTableCellAdnotacjeP.Multiline = true;
            this.xrTableCellAdnotacjeP.Name = "xrTableCellAdnotacjeP";
            this.xrTableCellAdnotacjeP.StylePriority.UseBorderWidth = false;
            this.xrTableCellAdnotacjeP.StylePriority.UseFont = false;
            this.xrTableCellAdnotacjeP.Weight = 6.479165649414063D;
            // 
            // xrTable11
            // 
            this.xrTable11.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Top;
            this.xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 46.45831F);
            this.xrTable11.Name = "xrTable11";
            this.xrTable11.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow20});
            this.xrTable11.SizeF = new System.Drawing.SizeF(349.5994F, 25F);
            // 
            // xrTableRow20
            // 
            this.xrTableRow20.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellAdnotacjePrawne});
            this.xrTableRow20.Name = "xrTableRow20";
            this.xrTableRow20.Weight = 1D;
            // 
            // xrTableCellAdnotacjePrawne
            // 
            this.xrTableCellAdnotacjePrawne.BorderWidth = 0F;
            this.xrTableCellAdnotacjePrawne.Multiline = true;
            this.xrTableCellAdnotacjePrawne.Name = "xrTableCellAdnotacjePrawne";
            this.xrTableCellAdnotacjePrawne.StylePriority.UseBorderWidth = false;
            this.xrTableCellAdnotacjePrawne.Weight = 6.479165649414063D;
            // 
            // xrTable10
            // 
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(6.357829E-05F, 123.9583F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow18,
            this.xrTableRow17,
            this.xrTableRow19});
            this.xrTable10.SizeF = new System.Drawing.SizeF(299.9999F, 74.99999F);
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellZaplaconoKwotaLabel,
            this.xrTableCellFormaPlatnosci});
            this.xrTableRow18.Name = "xrTableRow18";
            this.xrTableRow18.Weight = 1D;
            // 
            // xrTableCellZaplaconoKwotaLabel
            // 
            this.xrTableCellZaplaconoKwotaLabel.Name = "xrTableCellZaplaconoKwotaLabel";
            this.xrTableCellZaplaconoKwotaLabel.Text = "Forma płatności:";
            this.xrTableCellZaplaconoKwotaLabel.Weight = 0.928819028996207D;
            // 
            // xrTableCellFormaPlatnosci
            // 
            this.xrTableCellFormaPlatnosci.Name = "xrTableCellFormaPlatnosci";
            this.xrTableCellFormaPlatnosci.Weight = 1.5711803802588473D;
            // 
            // xrTableRow17
            // 
            this.xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellFormPlatnosciLabel,
            this.xrTableCellTerminPlatnosci});
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.Weight = 1D;
            // 
            // xrTableCellFormPlatnosciLabel
            // 
            this.xrTableCellFormPlatnosciLabel.Name = "xrTableCellFormPlatnosciLabel";
            this.xrTableCellFormPlatnosciLabel.Text = "Termin płatności:";
            this.xrTableCellFormPlatnosciLabel.Weight = 0.9288189644133391D;
            // 
            // xrTableCellTerminPlatnosci
            // 
            this.xrTableCellTerminPlatnosci.Name = "xrTableCellTerminPlatnosci";
            this.xrTableCellTerminPlatnosci.Weight = 1.5711802817478702D;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellTerminPlatnosciLabel,
            this.xrTableCellZaplaconoKwota});
            this.xrTableRow19.Name = "xrTableRow19";
            this.xrTableRow19.Weight = 1D;
            // 
            // xrTableCellTerminPlatnosciLabel
            // 
            this.xrTableCellTerminPlatnosciLabel.Name = "xrTableCellTerminPlatnosciLabel";
            this.xrTableCellTerminPlatnosciLabel.Text = "Zapłacono:";
            this.xrTableCellTerminPlatnosciLabel.Weight = 0.9288190050736765D;
            // 
            // xrTableCellZaplaconoKwota
            // 
            this.xrTableCellZaplaconoKwota.Name = "xrTableCellZaplaconoKwota";
            this.xrTableCellZaplaconoKwota.Weight = 1.5711803831694648D;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel13});
            this.PageFooter.HeightF = 27F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrLabel13
            // 
            this.xrLabel13.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(2.083302F, 0F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new System.Drawing.SizeF(450F, 23F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "emSzmal 3 - Twój asystent finansowy";
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTytulFaktury,
            this.xrLabelNumerWewnetrzny,
            this.xrTable7,
            this.xrTable4,
            this.xrTable9});
            this.ReportHeader.HeightF = 263.5F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // XtraReportFakturaFVSP
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupFooter1,
            this.GroupHeader1,
            this.ReportFooter,
            this.GroupFooter2,
            this.PageFooter,
            this.ReportHeader});
            this.DataSource = this.bindingSourceDetails;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 49, 100);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePozycjeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRTable xrTablePozycje;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNazwa;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTytulFaktury;
        private System.Windows.Forms.BindingSource bindingSourceDetails;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellCenaNetto;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellDoZaplatyLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRTable xrTablePozycjeHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNazwaHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellCenaNettoHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellUwagiLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellUwagi;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOtrzymal;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOtrzymalLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabelNumerWewnetrzny;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellDataDokumentu;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellDataOperacjiGospodarczejLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellDataOperacjiGospodarczej;
        private DevExpress.XtraReports.UI.XRTable xrTable8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellWystawil;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellWystawilLabel;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreportStawkiVAT;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaNazwa;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellMojaFirmaAdres2Label;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaAdres;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaNIPLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaNIP;
        private DevExpress.XtraReports.UI.XRTable xrTable9;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaNazwa;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaAdres2Label;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaAdres;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaNIPLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellNabywcaNIP;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellZaplaconoKwotaLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellFormaPlatnosci;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellFormPlatnosciLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellTerminPlatnosci;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellTerminPlatnosciLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellZaplaconoKwota;
        private DevExpress.XtraReports.UI.XRTable xrTable11;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellAdnotacjePrawne;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable12;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellAdnotacjeP;
        private DevExpress.XtraReports.UI.XRLabel xrLabelWTym;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaNrRachLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellSprzedawcaNrRach;
        private DevExpress.XtraReports.UI.XRLabel xrLabelPSPLink;
        private DevExpress.XtraReports.UI.XRTable xrTable13;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellAdnotacjeL;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreportAtrybuty;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellCenaBrutto;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellCenaBruttoHeader;
    }
}
