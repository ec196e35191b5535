/*
 * Shows three current-month figures for unpaid sales documents and unsettled financial operations,
 * read from the repository. ReloadStats runs these queries when the control loads, each time it
 * becomes visible and when the refresh link is clicked. On load and visibility changes the reload
 * is skipped in design mode, where no repository is expected.
 */
namespace dorvaRel.UI.Widgets
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using dorvaRel;
    using dorvaRel.Base;
    using dorvaRel.ORM;

    public class XtraUserControlHandelStats : MyXtraUserControl
    {
        private System.ComponentModel.IContainer components;

        public XtraUserControlHandelStats()
        {
            this.InitializeComponent();
        }

        private void XtraUserControlHandelStats_Load(object sender, EventArgs e)
        {
            if (!dorvaRelApp.IsDesignMode)
            {
                this.ReloadStats();
            }
        }

        private void XtraUserControlHandelStats_VisibleChanged(object sender, EventArgs e)
        {
            if (!dorvaRelApp.IsDesignMode)
            {
                // VisibleChanged also fires when the control is hidden; only becoming visible
                // refreshes the figures.
                if (this.Visible == true)
                {
                    this.ReloadStats();
                }
            }
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ReloadStats();
        }

        private void ReloadStats()
        {
            // Year and month come from a single read of today's date, so all three queries cover
            // the same month even at midnight on the last day of a month.
            DateTime now = DateTime.Today;
            // The ids for the five document type codes are looked up once and passed to both
            // document queries, so both figures cover the same types.
            var typDokumentuIds = dorvaRelRepository.Instance.Dokumenty.GetTypDokumentuIds("FS", "FSK", "FVS", "FVSK", "PVS");
            // Each label's text is replaced by a prefix and the value returned by the query,
            // overwriting the text set by the designer.
            this.labelControlWymaganeDoKoncaMiesiaca.Text = $"Dokumenty nieopłacone, wymagane do końca miesiąca (netto): {dorvaRelRepository.Instance.Dokumenty.WartoscNieoplaconychWymaganychNieprzeterminowanychZaMiesiac(typDokumentuIds, now.Year, now.Month)}";
            this.labelControlNieoplaconePrzeterminowane.Text = $"Dokumenty nieopłacone, przeterminowane z tego miesiąca (netto): {dorvaRelRepository.Instance.Dokumenty.WartoscNieoplaconychPrzeterminowanychZaMiesiac(typDokumentuIds, now.Year, now.Month)}";
            this.labelControlNierozliczoneOperacjeFinansowe.Text = $"Operacje finansowe do rozliczenia: {dorvaRelRepository.Instance.OperacjeFinansowe.WartoscNierozliczonychOperacjiFinansowychZaMiesiac(now.Year, now.Month)}";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned by InitializeComponent, so the null check skips this
            // step.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Root group layoutControlGroup1 holds the titled group with the three figure labels, the
        /// refresh link below it and an empty space item filling the rest.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl labelControlNieoplaconePrzeterminowane;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNieoplaconePrzeterminowane;
        private DevExpress.XtraEditors.LabelControl labelControlNierozliczoneOperacjeFinansowe;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNierozliczoneOperacjeFinansowe;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRefresh;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.LabelControl labelControlWymaganeDoKoncaMiesiaca;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWymaganeDoKoncaMiesiaca;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlWymaganeDoKoncaMiesiaca = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.labelControlNierozliczoneOperacjeFinansowe = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNieoplaconePrzeterminowane = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNierozliczoneOperacjeFinansowe = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNieoplaconePrzeterminowane = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWymaganeDoKoncaMiesiaca = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNierozliczoneOperacjeFinansowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNieoplaconePrzeterminowane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWymaganeDoKoncaMiesiaca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.labelControlWymaganeDoKoncaMiesiaca);
            this.layoutControlMain.Controls.Add(this.linkLabelRefresh);
            this.layoutControlMain.Controls.Add(this.labelControlNierozliczoneOperacjeFinansowe);
            this.layoutControlMain.Controls.Add(this.labelControlNieoplaconePrzeterminowane);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(363, 306);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // labelControlWymaganeDoKoncaMiesiaca
            // 
            this.labelControlWymaganeDoKoncaMiesiaca.Location = new System.Drawing.Point(31, 54);
            this.labelControlWymaganeDoKoncaMiesiaca.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlWymaganeDoKoncaMiesiaca.Name = "labelControlWymaganeDoKoncaMiesiaca";
            this.labelControlWymaganeDoKoncaMiesiaca.Size = new System.Drawing.Size(297, 16);
            this.labelControlWymaganeDoKoncaMiesiaca.StyleController = this.layoutControlMain;
            this.labelControlWymaganeDoKoncaMiesiaca.TabIndex = 7;
            this.labelControlWymaganeDoKoncaMiesiaca.Text = "Nieopłacone, wymagane do końca miesiąca (netto):";
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.Location = new System.Drawing.Point(16, 135);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(331, 25);
            this.linkLabelRefresh.TabIndex = 6;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Odśwież";
            this.linkLabelRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // labelControlNierozliczoneOperacjeFinansowe
            // 
            this.labelControlNierozliczoneOperacjeFinansowe.Location = new System.Drawing.Point(31, 98);
            this.labelControlNierozliczoneOperacjeFinansowe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlNierozliczoneOperacjeFinansowe.Name = "labelControlNierozliczoneOperacjeFinansowe";
            this.labelControlNierozliczoneOperacjeFinansowe.Size = new System.Drawing.Size(196, 16);
            this.labelControlNierozliczoneOperacjeFinansowe.StyleController = this.layoutControlMain;
            this.labelControlNierozliczoneOperacjeFinansowe.TabIndex = 5;
            this.labelControlNierozliczoneOperacjeFinansowe.Text = "Nierozliczone operacje finansowe:";
            // 
            // labelControlNieoplaconePrzeterminowane
            // 
            this.labelControlNieoplaconePrzeterminowane.Location = new System.Drawing.Point(31, 76);
            this.labelControlNieoplaconePrzeterminowane.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlNieoplaconePrzeterminowane.Name = "labelControlNieoplaconePrzeterminowane";
            this.labelControlNieoplaconePrzeterminowane.Size = new System.Drawing.Size(222, 16);
            this.labelControlNieoplaconePrzeterminowane.StyleController = this.layoutControlMain;
            this.labelControlNieoplaconePrzeterminowane.TabIndex = 4;
            this.labelControlNieoplaconePrzeterminowane.Text = "Nieopłacone przeterminowane (netto):";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlGroupMain,
            this.layoutControlItemRefresh});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(363, 306);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 150);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(337, 130);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Handel - statystyka miesiąca";
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNierozliczoneOperacjeFinansowe,
            this.layoutControlItemNieoplaconePrzeterminowane,
            this.layoutControlItemWymaganeDoKoncaMiesiaca});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(337, 119);
            this.layoutControlGroupMain.Text = "Handel - sprzedaż i płatności - statystyka miesiąca";
            // 
            // layoutControlItemNierozliczoneOperacjeFinansowe
            // 
            this.layoutControlItemNierozliczoneOperacjeFinansowe.Control = this.labelControlNierozliczoneOperacjeFinansowe;
            this.layoutControlItemNierozliczoneOperacjeFinansowe.Location = new System.Drawing.Point(0, 44);
            this.layoutControlItemNierozliczoneOperacjeFinansowe.Name = "layoutControlItemNierozliczoneOperacjeFinansowe";
            this.layoutControlItemNierozliczoneOperacjeFinansowe.Size = new System.Drawing.Size(307, 22);
            this.layoutControlItemNierozliczoneOperacjeFinansowe.Text = "Nierozliczone operacje finansowe:";
            this.layoutControlItemNierozliczoneOperacjeFinansowe.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNierozliczoneOperacjeFinansowe.TextVisible = false;
            // 
            // layoutControlItemNieoplaconePrzeterminowane
            // 
            this.layoutControlItemNieoplaconePrzeterminowane.Control = this.labelControlNieoplaconePrzeterminowane;
            this.layoutControlItemNieoplaconePrzeterminowane.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemNieoplaconePrzeterminowane.Name = "layoutControlItemNieoplaconePrzeterminowane";
            this.layoutControlItemNieoplaconePrzeterminowane.Size = new System.Drawing.Size(307, 22);
            this.layoutControlItemNieoplaconePrzeterminowane.Text = "Nieopłacone przeterminowane:";
            this.layoutControlItemNieoplaconePrzeterminowane.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNieoplaconePrzeterminowane.TextVisible = false;
            // 
            // layoutControlItemWymaganeDoKoncaMiesiaca
            // 
            this.layoutControlItemWymaganeDoKoncaMiesiaca.Control = this.labelControlWymaganeDoKoncaMiesiaca;
            this.layoutControlItemWymaganeDoKoncaMiesiaca.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemWymaganeDoKoncaMiesiaca.Name = "layoutControlItemWymaganeDoKoncaMiesiaca";
            this.layoutControlItemWymaganeDoKoncaMiesiaca.Size = new System.Drawing.Size(307, 22);
            this.layoutControlItemWymaganeDoKoncaMiesiaca.Text = "Wymagane do końca miesiąca";
            this.layoutControlItemWymaganeDoKoncaMiesiaca.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWymaganeDoKoncaMiesiaca.TextVisible = false;
            // 
            // layoutControlItemRefresh
            // 
            this.layoutControlItemRefresh.Control = this.linkLabelRefresh;
            this.layoutControlItemRefresh.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItemRefresh.Name = "layoutControlItemRefresh";
            this.layoutControlItemRefresh.Size = new System.Drawing.Size(337, 31);
            this.layoutControlItemRefresh.Text = "Odśwież";
            this.layoutControlItemRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRefresh.TextVisible = false;
            // 
            // XtraUserControlHandelStats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlHandelStats";
            this.Size = new System.Drawing.Size(363, 306);
            this.Load += new System.EventHandler(this.XtraUserControlHandelStats_Load);
            this.VisibleChanged += new System.EventHandler(this.XtraUserControlHandelStats_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNierozliczoneOperacjeFinansowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNieoplaconePrzeterminowane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWymaganeDoKoncaMiesiaca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRefresh)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
