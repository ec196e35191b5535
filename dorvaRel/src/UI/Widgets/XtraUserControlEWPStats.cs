/*
 * Shows income sums for the current and previous month and the current and previous calendar year,
 * each fetched with `EwidencjaPrzychodow.GetStats`. `ReloadStats` runs on Load, whenever the
 * control becomes visible, and when the refresh link is clicked. The Load and visibility handlers
 * skip it in design mode. Double-clicking any of the four labels copies the figure after its last
 * colon to the clipboard. `InitializeComponent` builds the layout and wires all these handlers.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel.UI.Widgets
{
    public class XtraUserControlEWPStats : MyXtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodR;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyAktualnyMiesiac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodAktualnyM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyAktualnyRok;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodR;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOdswez;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupEWP;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodPoprzedniM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyPoprzedniMiesiac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodPoprzedniM;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyPoprzedniRok;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodPoprzedniR;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        public XtraUserControlEWPStats()
        {
            InitializeComponent();
        }

        private void XtraUserControlEWPStats_Load(object sender, EventArgs e)
        {
            // The design-mode check keeps the designer from calling the repository singleton.
            if (!dorvaRelApp.IsDesignMode)
            {
                ReloadStats();
            }
        }

        private void XtraUserControlEWPStats_VisibleChanged(object sender, EventArgs e)
        {
            // Only a change to visible triggers a reload; hiding the control does nothing.
            if (!dorvaRelApp.IsDesignMode && Visible)
            {
                ReloadStats();
            }
        }

        /// <summary>
        /// Makes four sequential `GetStats` calls over start and end days, reusing `dataOd`,
        /// `dataDo` and `sumaPrzychodów`. Each sum goes into its label as "caption: value", the
        /// shape the double-click handler parses.
        /// </summary>
        private void ReloadStats()
        {
            DateTime dzisiejsza = DateTime.Today;
            DateTime dataOd;
            DateTime dataDo;
            decimal sumaPrzychodów;

            dataOd = new DateTime(dzisiejsza.Year, 1, 1);
            dataDo = new DateTime(dzisiejsza.Year, 12, 31);
            ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetStats(dataOd, dataDo, out sumaPrzychodów);
            labelControlPrzychodR.Text = string.Format("Przychód roczny: {0}", sumaPrzychodów);

            // Only the year of this date is used, so how `AddYears` adjusts February 29 does not
            // matter.
            DateTime poprzedniaData = dzisiejsza.AddYears(-1);

            dataOd = new DateTime(poprzedniaData.Year, 1, 1);
            dataDo = new DateTime(poprzedniaData.Year, 12, 31);
            ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetStats(dataOd, dataDo, out sumaPrzychodów);
            labelControlPrzychodPoprzedniR.Text = string.Format("Przychód roczny: {0}", sumaPrzychodów);



            dataOd = new DateTime(dzisiejsza.Year, dzisiejsza.Month, 1);
            // `DaysInMonth` yields the month's last day, for example 29 for February 2024.
            dataDo = new DateTime(dzisiejsza.Year, dzisiejsza.Month, DateTime.DaysInMonth(dzisiejsza.Year, dzisiejsza.Month));
            ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetStats(dataOd, dataDo, out sumaPrzychodów);
            labelControlPrzychodM.Text = string.Format("Przychód miesięczny: {0}", sumaPrzychodów);

            // The year is taken from `poprzedniMiesiąc`, not `dzisiejsza`, because January steps
            // back to December of the prior year. `AddMonths` also clamps the day, for example 31
            // March gives the end of February.
            DateTime poprzedniMiesiąc = dzisiejsza.AddMonths(-1);
            dataOd = new DateTime(poprzedniMiesiąc.Year, poprzedniMiesiąc.Month, 1);
            dataDo = new DateTime(poprzedniMiesiąc.Year, poprzedniMiesiąc.Month, DateTime.DaysInMonth(poprzedniMiesiąc.Year, poprzedniMiesiąc.Month));
            ORM.dorvaRelRepository.Instance.EwidencjaPrzychodow.GetStats(dataOd, dataDo, out sumaPrzychodów);
            labelControlPrzychodPoprzedniM.Text = string.Format("Przychód miesięczny: {0}", sumaPrzychodów);
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReloadStats();
        }

        private void labelControlStats_DoubleClick(object sender, EventArgs e)
        {
            string wartosc = (sender as DevExpress.XtraEditors.LabelControl).Text;
            // Copies the trimmed text after the last colon, so "Przychód roczny: 1234.50" yields
            // "1234.50". With no colon, `LastIndexOf` returns -1 and the whole text is copied.
            Clipboard.SetText(wartosc.Substring(wartosc.LastIndexOf(":") + 1).Trim());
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
        /// Groups stack by Y offset: current month 0, previous month 75, current year 150, previous
        /// year 225, refresh link 300. Labels start with captions only, ending in a colon, until
        /// `ReloadStats` fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlPrzychodPoprzedniR = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.labelControlPrzychodR = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodM = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodPoprzedniM = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupEWP = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupStatsyAktualnyMiesiac = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodAktualnyM = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatsyAktualnyRok = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodR = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOdswez = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatsyPoprzedniMiesiac = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodPoprzedniM = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupStatsyPoprzedniRok = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEWP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodAktualnyM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOdswez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodPoprzedniR);
            this.layoutControlMain.Controls.Add(this.linkLabelRefresh);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodR);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodM);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodPoprzedniM);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(276, 322);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // labelControlPrzychodPoprzedniR
            // 
            this.labelControlPrzychodPoprzedniR.Location = new System.Drawing.Point(46, 239);
            this.labelControlPrzychodPoprzedniR.Name = "labelControlPrzychodPoprzedniR";
            this.labelControlPrzychodPoprzedniR.Size = new System.Drawing.Size(97, 16);
            this.labelControlPrzychodPoprzedniR.StyleController = this.layoutControlMain;
            this.labelControlPrzychodPoprzedniR.TabIndex = 9;
            this.labelControlPrzychodPoprzedniR.Text = "Przychód roczny:";
            this.labelControlPrzychodPoprzedniR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.Location = new System.Drawing.Point(31, 276);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(193, 25);
            this.linkLabelRefresh.TabIndex = 8;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Odśwież";
            this.linkLabelRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // labelControlPrzychodR
            // 
            this.labelControlPrzychodR.Location = new System.Drawing.Point(46, 164);
            this.labelControlPrzychodR.Name = "labelControlPrzychodR";
            this.labelControlPrzychodR.Size = new System.Drawing.Size(97, 16);
            this.labelControlPrzychodR.StyleController = this.layoutControlMain;
            this.labelControlPrzychodR.TabIndex = 6;
            this.labelControlPrzychodR.Text = "Przychód roczny:";
            this.labelControlPrzychodR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodM
            // 
            this.labelControlPrzychodM.Location = new System.Drawing.Point(46, 14);
            this.labelControlPrzychodM.Name = "labelControlPrzychodM";
            this.labelControlPrzychodM.Size = new System.Drawing.Size(122, 16);
            this.labelControlPrzychodM.StyleController = this.layoutControlMain;
            this.labelControlPrzychodM.TabIndex = 4;
            this.labelControlPrzychodM.Text = "Przychód miesięczny:";
            this.labelControlPrzychodM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodPoprzedniM
            // 
            this.labelControlPrzychodPoprzedniM.Location = new System.Drawing.Point(46, 89);
            this.labelControlPrzychodPoprzedniM.Name = "labelControlPrzychodPoprzedniM";
            this.labelControlPrzychodPoprzedniM.Size = new System.Drawing.Size(122, 16);
            this.labelControlPrzychodPoprzedniM.StyleController = this.layoutControlMain;
            this.labelControlPrzychodPoprzedniM.TabIndex = 4;
            this.labelControlPrzychodPoprzedniM.Text = "Przychód miesięczny:";
            this.labelControlPrzychodPoprzedniM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupEWP});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(255, 420);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupEWP
            // 
            this.layoutControlGroupEWP.CustomizationFormText = "Księga Przychodów i Rozchodów";
            this.layoutControlGroupEWP.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupStatsyAktualnyMiesiac,
            this.layoutControlGroupStatsyAktualnyRok,
            this.layoutControlItemOdswez,
            this.layoutControlGroupStatsyPoprzedniMiesiac,
            this.emptySpaceItem2,
            this.layoutControlGroupStatsyPoprzedniRok});
            this.layoutControlGroupEWP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupEWP.Name = "layoutControlGroupEWP";
            this.layoutControlGroupEWP.Size = new System.Drawing.Size(229, 394);
            this.layoutControlGroupEWP.Text = "Ewidencja przychodów";
            // 
            // layoutControlGroupStatsyAktualnyMiesiac
            // 
            this.layoutControlGroupStatsyAktualnyMiesiac.CustomizationFormText = "Statystyki miesięczne";
            this.layoutControlGroupStatsyAktualnyMiesiac.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodAktualnyM});
            this.layoutControlGroupStatsyAktualnyMiesiac.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupStatsyAktualnyMiesiac.Name = "layoutControlGroupStatsyAktualnyMiesiac";
            this.layoutControlGroupStatsyAktualnyMiesiac.Size = new System.Drawing.Size(199, 75);
            this.layoutControlGroupStatsyAktualnyMiesiac.Text = "Bieżący miesiąc";
            // 
            // layoutControlItemPrzychodAktualnyM
            // 
            this.layoutControlItemPrzychodAktualnyM.Control = this.labelControlPrzychodM;
            this.layoutControlItemPrzychodAktualnyM.CustomizationFormText = "Przychód";
            this.layoutControlItemPrzychodAktualnyM.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodAktualnyM.Name = "layoutControlItemPrzychodAktualnyM";
            this.layoutControlItemPrzychodAktualnyM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodAktualnyM.Text = "Przychód";
            this.layoutControlItemPrzychodAktualnyM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodAktualnyM.TextVisible = false;
            // 
            // layoutControlGroupStatsyAktualnyRok
            // 
            this.layoutControlGroupStatsyAktualnyRok.CustomizationFormText = "Statystyki roczne";
            this.layoutControlGroupStatsyAktualnyRok.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodR});
            this.layoutControlGroupStatsyAktualnyRok.Location = new System.Drawing.Point(0, 150);
            this.layoutControlGroupStatsyAktualnyRok.Name = "layoutControlGroupStatsyAktualnyRok";
            this.layoutControlGroupStatsyAktualnyRok.Size = new System.Drawing.Size(199, 75);
            this.layoutControlGroupStatsyAktualnyRok.Text = "Bieżący rok";
            // 
            // layoutControlItemPrzychodR
            // 
            this.layoutControlItemPrzychodR.Control = this.labelControlPrzychodR;
            this.layoutControlItemPrzychodR.CustomizationFormText = "PrzychodR";
            this.layoutControlItemPrzychodR.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodR.Name = "layoutControlItemPrzychodR";
            this.layoutControlItemPrzychodR.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodR.Text = "PrzychodR";
            this.layoutControlItemPrzychodR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodR.TextVisible = false;
            // 
            // layoutControlItemOdswez
            // 
            this.layoutControlItemOdswez.Control = this.linkLabelRefresh;
            this.layoutControlItemOdswez.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemOdswez.Location = new System.Drawing.Point(0, 300);
            this.layoutControlItemOdswez.Name = "layoutControlItemOdswez";
            this.layoutControlItemOdswez.Size = new System.Drawing.Size(199, 31);
            this.layoutControlItemOdswez.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOdswez.TextVisible = false;
            // 
            // layoutControlGroupStatsyPoprzedniMiesiac
            // 
            this.layoutControlGroupStatsyPoprzedniMiesiac.CustomizationFormText = "Statystyki miesięczne";
            this.layoutControlGroupStatsyPoprzedniMiesiac.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodPoprzedniM});
            this.layoutControlGroupStatsyPoprzedniMiesiac.Location = new System.Drawing.Point(0, 75);
            this.layoutControlGroupStatsyPoprzedniMiesiac.Name = "layoutControlGroupStatsyPoprzedniMiesiac";
            this.layoutControlGroupStatsyPoprzedniMiesiac.Size = new System.Drawing.Size(199, 75);
            this.layoutControlGroupStatsyPoprzedniMiesiac.Text = "Poprzedni miesiąc";
            // 
            // layoutControlItemPrzychodPoprzedniM
            // 
            this.layoutControlItemPrzychodPoprzedniM.Control = this.labelControlPrzychodPoprzedniM;
            this.layoutControlItemPrzychodPoprzedniM.CustomizationFormText = "Przychód";
            this.layoutControlItemPrzychodPoprzedniM.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodPoprzedniM.Name = "layoutControlItemPrzychodPoprzedniM";
            this.layoutControlItemPrzychodPoprzedniM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodPoprzedniM.Text = "Przychód";
            this.layoutControlItemPrzychodPoprzedniM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodPoprzedniM.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 331);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(199, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupStatsyPoprzedniRok
            // 
            this.layoutControlGroupStatsyPoprzedniRok.AllowCustomizeChildren = false;
            this.layoutControlGroupStatsyPoprzedniRok.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroupStatsyPoprzedniRok.Location = new System.Drawing.Point(0, 225);
            this.layoutControlGroupStatsyPoprzedniRok.Name = "layoutControlGroupStatsyPoprzedniRok";
            this.layoutControlGroupStatsyPoprzedniRok.Size = new System.Drawing.Size(199, 75);
            this.layoutControlGroupStatsyPoprzedniRok.Text = "Poprzedni rok";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControlPrzychodPoprzedniR;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // XtraUserControlEWPStats
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlEWPStats";
            this.Size = new System.Drawing.Size(276, 322);
            this.Load += new System.EventHandler(this.XtraUserControlEWPStats_Load);
            this.VisibleChanged += new System.EventHandler(this.XtraUserControlEWPStats_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEWP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodAktualnyM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOdswez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
